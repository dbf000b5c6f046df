/*
 * Builds one playing card from an index 0–51. The constructor works out the suit, face name and
 * rank number from the index, then builds the front image file name from the suit and face name,
 * and the getters expose the results read-only. Suits come in blocks of 13 (Hearts, Diamonds,
 * Clubs, Spades), and the first index of each block is the Ace.
 */
using System;

namespace Casino.PokerCards
{
	public class Card
	{
		protected string _suit = string.Empty;
		protected string _faceValue = string.Empty;
		/// <summary>
		/// Rank used for comparison: 2–10 for pip cards, 11 Jack, 12 Queen, 13 King and 14 for the
		/// Ace, so the Ace ranks above the King.
		/// </summary>
		protected int _value = 0;
		protected string _imageFile = string.Empty;
		protected string _backImageFile = string.Empty;

		/// <summary>
		/// The position within a suit is cardIndex % 13: offset 0 is the Ace, offsets 1–9 give the
		/// pip value offset+1, and 10, 11 and 12 give Jack, Queen and King. For example, index 20
		/// falls in Diamonds and gives 20 % 13 + 1 = 8. The index is not range-checked, so any
		/// index above 51 reaches the Spades default branch and becomes the King of Spades.
		/// </summary>
		public Card(int cardIndex)
		{
			if(cardIndex < 13)
			{
				_suit = "Hearts";

				if(cardIndex < 10)
				{
					if(cardIndex == 0)
					{
						_value = 14;
						_faceValue = "Ace";
					}
					else
					{
						// Hearts starts at index 0, so the offset is the index itself and no
						// modulo is needed.
						_value = cardIndex + 1;
						_faceValue = _value.ToString();
					}
				}
				else
				{
					switch(cardIndex)
					{
						case 10:
							_faceValue = "Jack";
							_value = 11;
							break;

						case 11:
							_faceValue = "Queen";
							_value = 12;
							break;

						default:
							_faceValue = "King";
							_value = 13;
							break;
					}
				}
			}
			else if(cardIndex < 26)
			{
				_suit = "Diamonds";

				if(cardIndex < 23)
				{
					if(cardIndex == 13)
					{
						_value = 14;
						_faceValue = "Ace";
					}
					else
					{
						_value = cardIndex % 13 + 1;
						_faceValue = _value.ToString();
					}
				}
				else
				{
					switch(cardIndex)
					{
						case 23:
							_faceValue = "Jack";
							_value = 11;
							break;

						case 24:
							_faceValue = "Queen";
							_value = 12;
							break;

						default:
							_faceValue = "King";
							_value = 13;
							break;
					}
				}
			}
			else if(cardIndex < 39)
			{
				_suit = "Clubs";

				if(cardIndex < 36)
				{
					if(cardIndex == 26)
					{
						_value = 14;
						_faceValue = "Ace";
					}
					else
					{
						_value = cardIndex % 13 + 1;
						_faceValue = _value.ToString();
					}
				}
				else
				{
					switch(cardIndex)
					{
						case 36:
							_faceValue = "Jack";
							_value = 11;
							break;

						case 37:
							_faceValue = "Queen";
							_value = 12;
							break;

						default:
							_faceValue = "King";
							_value = 13;
							break;
					}
				}

			}
			else
			{
				_suit = "Spades";

				if(cardIndex < 49)
				{
					if(cardIndex == 39)
					{
						_value = 14;
						_faceValue = "Ace";
					}
					else
					{
						_value = cardIndex % 13 + 1;
						_faceValue = _value.ToString();
					}
				}
				else
				{
					switch(cardIndex)
					{
						case 49:
							_faceValue = "Jack";
							_value = 11;
							break;

						case 50:
							_faceValue = "Queen";
							_value = 12;
							break;

						default:
							_faceValue = "King";
							_value = 13;
							break;
					}
				}

			}

			// Must run after the suit and face value are set, because the file name is built from
			// them.
			_imageFile = this.GetImageFile(_suit,_faceValue);
			_backImageFile = "b.gif";

		}
		
		public string FaceValue
		{
			get
			{
				return this._faceValue;
			}
		}

		public string Suit
		{
			get
			{
				return this._suit;
			}
		}

		public int Value
		{
			get
			{
				return _value;
			}
		}

		public string ImageFile
		{
			get
			{
				return _imageFile;
			}
		}

		public string BackImageFile
		{
			get
			{
				return _backImageFile;
			}
		}

		/// <summary>
		/// Builds the name from a rank code plus a suit letter: court cards and the Ace use their
		/// first letter, and pip cards keep their number. Queen of Hearts gives qh.gif and 10 of
		/// Clubs gives 10c.gif, while a suit not in the switch adds no letter.
		/// </summary>
		private string GetImageFile(string suit,string faceValue)
		{
			string file = string.Empty;

			suit = suit.ToLower();
			faceValue = faceValue.ToLower();
			
			switch(faceValue)
			{
				case "king":
					file += "k";
					break;
				case "queen":
					file += "q";
					break;
				case "jack":
					file += "j";
					break;
				case "ace":
					file += "a";
					break;
				default:
					file += faceValue;
					break;
			}

			switch(suit)
			{
				case "clubs":
					file += "c";
					break;
				case "spades":
					file += "s";
					break;
				case "hearts":
					file += "h";
					break;
				case "diamonds":
					file += "d";
					break;
			}

			return file+=".gif";
		}	

		/// <summary>
		/// Maps a face name to a count in which court cards are worth 10 and the Ace 1, unlike the
		/// _value rank; a numeric name is parsed with Int32.Parse.
		/// </summary>
		private int GetValue(string faceValue)
		{
			int val = -1;

			faceValue = faceValue.ToLower();
			switch(faceValue)
			{
				case "king":
					val = 10;
					break;

				case "queen":
					val = 10;
					break;
				
				case "jack":
					val = 10;
					break;

				case "ace":
					val = 1;
					break;

				default:
					val = Int32.Parse(faceValue);
					break;
			}

			return val;
		}

		public override string ToString()
		{
			return _faceValue + " of " + _suit;
		}
	}
}
