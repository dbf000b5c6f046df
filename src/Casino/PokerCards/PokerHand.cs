/*
 * Classifies a five-card hand into a WinningPokerHands category. The constructor copies the five
 * ranks into a sorted list, and most checks rely on that ascending order so that equal ranks sit
 * next to each other; the flush and Jacks-or-better checks read the cards directly. GetResult runs
 * the checks from the strongest hand to the weakest and returns the first one that matches.
 */
using System;
using System.Collections;

namespace Casino.PokerCards
{
	/// <summary>
	/// Listed from the strongest hand down to a losing one.
	/// </summary>
	public enum WinningPokerHands
	{
		RoyalFlush,
		StraightFlush,
		FourOfAKind,
		FullHouse,
		Flush,
		Straight,
		ThreeOfAKind,
		TwoPair,
		JacksOrBetter,
		Loser
	}

	public class PokerHand
	{
		private Card[] _cards = null;
		private ArrayList _cardValues = null;

		/// <summary>
		/// Reads exactly the first five cards, so the array must hold at least five.
		/// </summary>
		public PokerHand(Card[] cards)
		{
			_cards = cards;
			_cardValues = new ArrayList();
			_cardValues.Capacity = 5;

			for(int i = 0; i < 5; i++)
			{
				_cardValues.Add(_cards[i].Value);
			}

			_cardValues.Sort();
		}

		private bool IsAFlush()
		{
			string suit = _cards[0].Suit;
			
			if(_cards[1].Suit == suit)
				if(_cards[2].Suit == suit)
					if(_cards[3].Suit == suit)
						if(_cards[4].Suit == suit)
							return true;
							
			return false;
		}

		private bool IsARoyalStraight()
		{
			if((int)_cardValues[0] == 10)
				if((int)_cardValues[1] == 11)
					if((int)_cardValues[2] == 12)
						if((int)_cardValues[3] == 13)
							if((int)_cardValues[4] == 14)
								return true;
			
			return false;
		}

		private bool IsFourOfAKind()
		{
			// Because the values are sorted, four equal ranks fill positions 0–3 or 1–4, so only
			// starting positions 0 and 1 are tried; for 7,7,7,7,12 the match is found at i=0, j=1.
			for(int i = 0; i < 2; i++)
			{
				for(int j = i+1; j < 5; j++)
				{
					if((int)_cardValues[i] == (int)_cardValues[j])
					{
						if((int)_cardValues[i] == (int)_cardValues[j+1])
						{
							if((int)_cardValues[i] == (int)_cardValues[j+2])
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		private bool IsAStraight()
		{
			int[] tmp = new int[5];
			ArrayList values = (ArrayList)_cardValues.Clone();
			
			// The Ace counts low when the hand holds a 2 and an Ace, so 2,3,4,5,14 becomes
			// 1,2,3,4,5.
			if((int)values[0] == 2) //Ace 2 3 4 5
				if((int)values[4] == 14)
				{
					values[4] = 1;
					values.Sort();
				}

			for(int i = 0; i < 5; i++)
			{
				// Subtracting the position turns consecutive ranks into equal numbers;
				// 10,11,12,13,14 gives 10 in every slot.
				tmp[i] = (int)values[i] - i;
			}

			if(tmp[0] == tmp[1])
				if(tmp[0] == tmp[2])
					if(tmp[0] == tmp[3])
						if(tmp[0] == tmp[4])
							return true;

			return false;			
		}

		private bool IsAFullHouse()
		{
			// Once sorted, a full house has a pair at each end, and the middle card joins one of
			// those pairs, as in 5,5,5,9,9.
			if((int)_cardValues[0] == (int)_cardValues[1])
				if((int)_cardValues[3] == (int)_cardValues[4])
					if((int)_cardValues[2] == (int)_cardValues[1] || (int)_cardValues[2] == (int)_cardValues[3])
						return true;

			return false;
		}

		private bool IsThreeOfAKind()
		{
			for(int i = 0; i < 3; i++)
			{
				for(int j = i+1; j < 5; j++)
				{
					if((int)_cardValues[i] == (int)_cardValues[j])
					{
						if((int)_cardValues[i] == (int)_cardValues[j+1])
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		private bool IsTwoPair()
		{
			bool found1st = false;
			bool found2nd = false;
			int found1stIndex1 = -1;
			int found1stIndex2 = -1;
			
			ArrayList tmp = new ArrayList();
			tmp.Capacity = 3;

			for(int i = 0; i < 5; i++)
			{
				for(int j = i+1; j < 5; j++)
				{
					// Records the first matching pair; the remaining three values are then checked
					// for a second pair.
					if((int)_cardValues[i] == (int)_cardValues[j])
					{
						found1st = true;
						found1stIndex1 = i;
						found1stIndex2 = j;
						break;
					}
				}

				if(found1st)
				{
					break;
				}
			}

			for(int i = 0; i < 5; i++)
			{
				if(i != found1stIndex1 && i != found1stIndex2)
					tmp.Add(_cardValues[i]);
			}

			tmp.Sort();

			for(int i = 0; i < 3; i++)
			{
				for(int j = i+1; j < 3; j++)
				{
					if((int)tmp[i] == (int)tmp[j])
					{
						found2nd = true;
						break;
					}
				}

				if(found2nd)
				{
					break;
				}
			}

			if(found2nd)
				return true;

			return false;
		}

		private bool IsJacksOrBetter()
		{
			if(this.IsAPair())
				return true;
			
			return false;
		}

		private bool IsAPair() 
		{
			for(int i = 0; i < 5; i++)
			{
				for(int j = i+1; j < 5; j++)
				{
					if(_cards[i].Value == _cards[j].Value)
					{
						// Only pairs ranked above 10 count: Jack, Queen, King or Ace.
						if(_cards[i].Value > 10) //Jack
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public PokerCards.WinningPokerHands GetResult()
		{
			// The order of the checks matters: a full house such as 5,5,5,9,9 also passes the
			// three-of-a-kind check, and a royal straight also passes IsAStraight, so the stronger
			// categories are tested first.
			if(this.IsAFlush())
				if(this.IsARoyalStraight())
					return WinningPokerHands.RoyalFlush;
				else if(this.IsAStraight())
					return WinningPokerHands.StraightFlush;
				else
					return WinningPokerHands.Flush;
			else if(this.IsFourOfAKind())
				return WinningPokerHands.FourOfAKind;
			else if(this.IsAFullHouse())
				return WinningPokerHands.FullHouse;
			else if(this.IsAStraight())
				return WinningPokerHands.Straight;
			else if(this.IsThreeOfAKind())
				return WinningPokerHands.ThreeOfAKind;
			else if(this.IsTwoPair())
				return WinningPokerHands.TwoPair;
			else if(this.IsJacksOrBetter())
				return WinningPokerHands.JacksOrBetter;
			else
				return WinningPokerHands.Loser;
		}
	}
}
