/*
 * Checks the card model without the form: how PokerHand ranks five cards, how a Card maps its
 * index to face, suit, value and image file, and how DeckOfCards deals a shuffled deck.
 */
using System.Linq;
using Xunit;

namespace Casino.PokerCards.Tests
{
	/// <summary>
	/// Hands is also the data for Form1Tests.DrawPaysEachHandByTheTable, so every row here is
	/// played through the form as well.
	/// </summary>
	public class PokerCardsTests
	{
		// Card indexes: hearts 0-12, diamonds 13-25, clubs 26-38, spades 39-51; each suit Ace, 2 ... 10, Jack, Queen, King.
		public static readonly object[][] Hands =
		{
			new object[] { WinningPokerHands.RoyalFlush, 9, 10, 11, 12, 0 },
			new object[] { WinningPokerHands.StraightFlush, 1, 2, 3, 4, 5 },
			new object[] { WinningPokerHands.FourOfAKind, 7, 20, 33, 46, 1 },
			new object[] { WinningPokerHands.FullHouse, 7, 20, 33, 12, 25 },
			new object[] { WinningPokerHands.Flush, 1, 3, 5, 7, 10 },
			new object[] { WinningPokerHands.Straight, 3, 17, 31, 45, 7 },
			new object[] { WinningPokerHands.Straight, 0, 14, 28, 42, 4 },
			new object[] { WinningPokerHands.ThreeOfAKind, 7, 20, 33, 40, 12 },
			new object[] { WinningPokerHands.TwoPair, 7, 20, 38, 51, 1 },
			new object[] { WinningPokerHands.JacksOrBetter, 10, 23, 27, 43, 8 },
			new object[] { WinningPokerHands.Loser, 9, 22, 27, 43, 12 }
		};

		/// <summary>
		/// Edge rows: 0, 14, 28, 42, 4 is Ace, 2, 3, 4, 5, ranked a Straight with the Ace low. The
		/// Loser row holds a pair of tens (9 and 22), which is below JacksOrBetter.
		/// </summary>
		[Theory]
		[MemberData(nameof(Hands))]
		public void GetResultRanksTheHand(WinningPokerHands expected, int a, int b, int c, int d, int e)
		{
			Card[] cards = new int[] { a, b, c, d, e }.Select(i => new Card(i)).ToArray();

			Assert.Equal(expected, new PokerHand(cards).GetResult());
		}

		[Theory]
		[InlineData(0, "Ace", "Hearts", 14, "ah.gif")]
		[InlineData(9, "10", "Hearts", 10, "10h.gif")]
		[InlineData(12, "King", "Hearts", 13, "kh.gif")]
		[InlineData(13, "Ace", "Diamonds", 14, "ad.gif")]
		[InlineData(22, "10", "Diamonds", 10, "10d.gif")]
		[InlineData(25, "King", "Diamonds", 13, "kd.gif")]
		[InlineData(26, "Ace", "Clubs", 14, "ac.gif")]
		[InlineData(35, "10", "Clubs", 10, "10c.gif")]
		[InlineData(38, "King", "Clubs", 13, "kc.gif")]
		[InlineData(39, "Ace", "Spades", 14, "as.gif")]
		[InlineData(48, "10", "Spades", 10, "10s.gif")]
		[InlineData(51, "King", "Spades", 13, "ks.gif")]
		public void CardMapsItsIndex(int index, string faceValue, string suit, int value, string imageFile)
		{
			// Index 22 is 22 - 13 = 9 places into diamonds, the tenth card, so its face is "10".
			// Aces score 14 and Kings 13.
			Card card = new Card(index);

			Assert.Equal(faceValue, card.FaceValue);
			Assert.Equal(suit, card.Suit);
			Assert.Equal(value, card.Value);
			Assert.Equal(imageFile, card.ImageFile);
		}

		[Fact]
		public void ShuffledDeckDealsAllCardsOnceThenStartsOver()
		{
			DeckOfCards deck = new DeckOfCards();
			deck.Shuffle();

			Card[] dealt = Enumerable.Range(0, 52).Select(i => deck.Deal()).ToArray();

			Assert.Equal(52, dealt.Select(c => c.ToString()).Distinct().Count());
			// The 53rd deal returns the first card object again, so after its last card the deck
			// starts over at its first.
			Assert.Same(dealt[0], deck.Deal());
		}
	}
}
