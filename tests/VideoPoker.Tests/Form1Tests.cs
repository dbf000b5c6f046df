/*
 * Drives a fresh Form1 the way a player would: the constructor shows it so Form1_Load runs,
 * buttons are pressed with PerformClick, card boxes are clicked through Control's protected
 * OnClick, and private fields such as card1 to card5 and _balance are read or overwritten by
 * reflection. Expected payouts are read from the text of _payoutList, so the tests check the form
 * against its own table rather than against fixed amounts. Each game flow follows the form's
 * order: Bet Max, then Deal, then holds, then a second press to draw.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Casino.PokerCards;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Casino.VideoPoker.Tests
{
	// Plays the game through Form1 as Main starts it: Show() runs Form1_Load.
	public class Form1Tests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test starts on its own form with the
		/// opening credits.
		/// </summary>
		private Form1 _form = new Form1();

		public Form1Tests()
		{
			_form.Show();
		}

		public void Dispose()
		{
			_form.Dispose();
		}

		private Control Find(string name)
		{
			return _form.Controls[name];
		}

		private void Click(string buttonName)
		{
			((Button)Find(buttonName)).PerformClick();
		}

		private PictureBox Holder(int n)
		{
			return (PictureBox)Find("cardHolder" + n);
		}

		/// <summary>
		/// PictureBox has no PerformClick, so the protected OnClick is invoked by reflection to
		/// raise the same Click event that a mouse click would.
		/// </summary>
		private void ClickCard(int n)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Holder(n), new object[] { EventArgs.Empty });
		}

		private FieldInfo Field(string name)
		{
			return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
		}

		private Card[] Cards()
		{
			Card[] cards = new Card[5];
			for(int i = 0; i < 5; i++)
			{
				cards[i] = (Card)Field("card" + (i + 1)).GetValue(_form);
			}
			return cards;
		}

		// The table on the screen, one line a winning hand in the order of WinningPokerHands.
		private int TablePayout(WinningPokerHands hand)
		{
			if(hand == WinningPokerHands.Loser)
				return 0;
			// The enum value picks the line, so the table's lines must stay in the enum's order;
			// the amount is the text after the last tab.
			string line = Find("_payoutList").Text.Split('\n')[(int)hand];
			return int.Parse(line.Substring(line.LastIndexOf('\t') + 1).Trim());
		}

		[Fact]
		public void StartShowsCreditsAndTheRoyalFlush()
		{
			Assert.Equal("Credits: $100", Find("_balanceLabel").Text);
			Assert.Equal(new string[] { "10 of Clubs", "Jack of Clubs", "Queen of Clubs", "King of Clubs", "Ace of Clubs" }, Array.ConvertAll(Cards(), c => c.ToString()));
			for(int n = 1; n <= 5; n++)
			{
				Assert.NotNull(Holder(n).Image);
			}
			Assert.False(Find("_dealButton").Enabled);
		}

		[Fact]
		public void BetTakesFiveAndAllowsTheDeal()
		{
			Click("_betMaxButton");

			Assert.Equal("Balance: $95", Find("_balanceLabel").Text);
			Assert.True(Find("_dealButton").Enabled);
			Assert.False(Find("_betMaxButton").Enabled);
		}

		[Fact]
		public void DealGivesFiveNewCardsAndNoHoldBeforeIt()
		{
			// A click before any deal must not mark a hold.
			ClickCard(1);
			Assert.Equal("", Find("card1Label").Text);

			Card[] opening = Cards();
			Click("_betMaxButton");
			Click("_dealButton");

			Card[] dealt = Cards();
			Assert.Equal(5, Array.ConvertAll(dealt, c => c.ToString()).Distinct().Count());
			for(int i = 0; i < 5; i++)
			{
				// The cards are compared by reference: each position must hold a new Card object,
				// even if it shows the same face as before.
				Assert.NotSame(opening[i], dealt[i]);
				Assert.NotNull(Holder(i + 1).Image);
			}
			Assert.Equal("Draw", Find("_dealButton").Text);
		}

		[Fact]
		public void ClickHoldsACardAndASecondClickReleasesIt()
		{
			Click("_betMaxButton");
			Click("_dealButton");
			ClickCard(2);
			ClickCard(4);

			Assert.Equal("Hold", Find("card2Label").Text);
			Assert.Equal("Hold", Find("card4Label").Text);

			ClickCard(2);
			Assert.Equal("", Find("card2Label").Text);
			Assert.Equal("Hold", Find("card4Label").Text);
		}

		[Fact]
		public void DrawKeepsHeldCardsAndPaysByTheTable()
		{
			Click("_betMaxButton");
			Click("_dealButton");
			ClickCard(1);
			ClickCard(3);
			Card[] dealt = Cards();

			// The second press, now labelled Draw, replaces only the cards that are not held.
			Click("_dealButton");

			Card[] drawn = Cards();
			Assert.Same(dealt[0], drawn[0]);
			Assert.Same(dealt[2], drawn[2]);
			Assert.NotSame(dealt[1], drawn[1]);
			Assert.NotSame(dealt[3], drawn[3]);
			Assert.NotSame(dealt[4], drawn[4]);
			int payout = TablePayout(new PokerHand(drawn).GetResult());
			Assert.Equal("Payout: $" + payout, Find("_payoutLabel").Text);
			// 95 is the opening 100 credits less the bet of 5.
			Assert.Equal("Balance: $" + (95 + payout), Find("_balanceLabel").Text);
			Assert.Equal("Deal", Find("_dealButton").Text);
			Assert.False(Find("_dealButton").Enabled);
			Assert.True(Find("_betMaxButton").Enabled);
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			Click("_exitButton");

			Assert.True(_form.IsDisposed);
			// Take the quit message that Exit posts, as Application.Run would, so no later dialog ends at once.
			Application.DoEvents();
		}

		// Bets, deals, holds all five cards and puts the given hand behind them, ready to draw.
		private void HoldHand(int[] indexes)
		{
			Click("_betMaxButton");
			Click("_dealButton");
			for(int i = 0; i < 5; i++)
			{
				ClickCard(i + 1);
				// Only the field is swapped, not the image. Because the card is already held, the
				// draw keeps this exact object, so the final hand is the given row.
				Field("card" + (i + 1)).SetValue(_form, new Card(indexes[i]));
			}
		}

		[Theory]
		[MemberData(nameof(Casino.PokerCards.Tests.PokerCardsTests.Hands), MemberType = typeof(Casino.PokerCards.Tests.PokerCardsTests))]
		public void DrawPaysEachHandByTheTable(WinningPokerHands hand, int a, int b, int c, int d, int e)
		{
			HoldHand(new int[] { a, b, c, d, e });

			Click("_dealButton");

			int payout = TablePayout(hand);
			Assert.Equal("Payout: $" + payout, Find("_payoutLabel").Text);
			Assert.Equal("Balance: $" + (95 + payout), Find("_balanceLabel").Text);
		}

		[Fact]
		public void OutOfCreditsAsksAndYesGivesOneHundred()
		{
			// With 5 credits the bet leaves 0, and the losing hand pays 0, which brings up the
			// out-of-credits question.
			Field("_balance").SetValue(_form, 5.0);
			// Hold a losing hand: 2, 5, 9, Jack, King of mixed suits.
			HoldHand(new int[] { 1, 17, 34, 49, 12 });
			string question = null;
			// The question is modal, so Click does not return until it closes. This Windows Forms
			// timer ticks on that dialog's message loop, finds the newest open form that is not
			// the game, records its title and answers Yes, which closes it.
			Timer answer = new Timer();
			answer.Interval = 200;
			answer.Tick += delegate
			{
				Form open = Application.OpenForms[Application.OpenForms.Count - 1];
				if(open != _form)
				{
					answer.Stop();
					question = open.Text;
					open.DialogResult = DialogResult.Yes;
				}
			};
			answer.Start();

			Click("_dealButton");

			Assert.Equal("Homer's Casino", question);
			// The Yes answer sets the balance back to 100.
			Assert.Equal("Balance: $100", Find("_balanceLabel").Text);
		}
	}
}
