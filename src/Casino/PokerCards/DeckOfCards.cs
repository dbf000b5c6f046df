/*
 * Holds 52 cards in an ordered list and deals them from a top position that wraps back to the
 * start after the last card. Shuffle builds a random order of the indices 0–51 and rebuilds every
 * card from it, drawing each index from a shared cryptographic generator.
 */
using System;
using System.Collections;
using System.Security.Cryptography;

namespace Casino.PokerCards
{
	public class DeckOfCards
	{
		private static readonly RandomNumberGenerator _random = new RNGCryptoServiceProvider();

		private ArrayList _cards = null;
		private int _topOfDeck = -1;
		private int[] _shuffleList = new Int32[52];

		public DeckOfCards()
		{
			Card card;
			_cards = new ArrayList();
			
			for(int i = 0; i < 52; i++)
			{
				card = new Card(i);
				_cards.Add(card);
			}

			this._topOfDeck = 0;
		}

		public Card Deal()
		{
			// After 52 deals the position wraps to 0 without reshuffling, so the same order
			// repeats.
			if(_topOfDeck == 52)
			{
				_topOfDeck = 0;
			}

			return (Card)_cards[_topOfDeck++];
		}

		public Card Peek()
		{
			return (Card)_cards[_topOfDeck];
		}

		public void Shuffle()
		{
			int i;
			int index;
			
			this.ClearShuffleList();

			//shuffle the deck.
			for(i = 0; i < 52; i++)
			{
				index = this.GetNextCardIndex();
				_shuffleList[i] = index;
			}
		
			_cards.Clear();

			for(i = 0; i < 52; i++)
			{
				Card card = new Card(_shuffleList[i]);
				_cards.Add(card);
			}

			this._topOfDeck = 0;
		}
		
		private void ClearShuffleList()
		{
			for(int i = 0; i < 52; i++)
			{
				// -1 never equals a drawn index, so unfilled slots are not taken for used cards.
				_shuffleList[i] = -1;
			}
		}

		private int GetNextCardIndex()
		{
			int index = -1;
			bool isDuplicate = false;
			
			//keep getting numbers till you get
			//one that has not been used yet.
			do
			{
				index = NextRandomIndex(52);
				
				for(int i = 0; i < 52; i++)
				{
					if(index == _shuffleList[i])
					{
						isDuplicate = true;
						break;
					}

					isDuplicate = false;
				}
			} while(isDuplicate == true);

			return index;
		}

		private static int NextRandomIndex(int max)
		{
			byte[] buffer = new byte[4];
			// Values at or above limit are redrawn so that every remainder mod max is equally
			// likely.
			uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
			uint value;

			do
			{
				// The generator is static and shared by all decks, so calls to it are serialized.
				lock(_random)
				{
					_random.GetBytes(buffer);
				}
				value = BitConverter.ToUInt32(buffer, 0);
			} while(value >= limit);

			return (int)(value % (uint)max);
		}
	}
}
