/*
 * Runs a five-card video poker game in a fixed-size window, with a wager of 5 credits per hand.
 * The form builds its controls, sets starting credits to 100 and shows a fixed display hand. Each
 * round follows one order: the Bet button deducts the wager and enables Deal, the first Deal click
 * shuffles and fills all five positions, card clicks toggle holds, and the second click (Draw)
 * replaces unheld cards and scores the hand. The firstDeal flag and each card holder's Tag are the
 * shared state that ties these handlers together. Sounds and bitmaps are loaded from folders under
 * the application's base directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Casino.PokerCards;
using Org.Mentalis.Multimedia;

namespace Casino.VideoPoker
{
	public class Form1 : System.Windows.Forms.Form
	{
		// Declare the class level constants for the file paths.
		private static readonly string IMAGE_FILE_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images") + Path.DirectorySeparatorChar;
		/// <summary>
		/// Each path ends with a separator, so a file name can be joined to it by plain string
		/// concatenation, as every image and sound load in this class does.
		/// </summary>
		private static readonly string CARD_IMAGE_FILE_PATH = Path.Combine(IMAGE_FILE_PATH, "Cards", "cards") + Path.DirectorySeparatorChar;
		/// <summary>
		/// Sounds come from a Casino/Sounds folder under the base directory, not from the Images
		/// folder.
		/// </summary>
		private static readonly string SOUND_FILE_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Casino", "Sounds") + Path.DirectorySeparatorChar;
		
		// Create component level controls and data structures.
		private System.Windows.Forms.PictureBox cardHolder1;
		private System.Windows.Forms.PictureBox cardHolder2;
		private System.Windows.Forms.PictureBox cardHolder3;
		private System.Windows.Forms.PictureBox cardHolder4;
		private System.Windows.Forms.PictureBox cardHolder5;
		private System.Windows.Forms.Label card1Label;
		private System.Windows.Forms.Label card2Label;
		private System.Windows.Forms.Label card3Label;
		private System.Windows.Forms.Label card4Label;
		private System.Windows.Forms.Label card5Label;
		private System.Windows.Forms.Label _balanceLabel;
		private System.Windows.Forms.Button _dealButton;
		private System.Windows.Forms.Button _betMaxButton;
		private System.Windows.Forms.Label _payoutLabel;
		/// <summary>
		/// Created once in the constructor and reused for every hand; it is shuffled only when a
		/// new hand starts.
		/// </summary>
		private PokerCards.DeckOfCards deck = null;
		/// <summary>
		/// card1 to card5 hold the current hand, matched by position to cardHolder1 to cardHolder5;
		/// the draw reads all five to score the hand.
		/// </summary>
		private PokerCards.Card card1 = null;
		private PokerCards.Card card2 = null;
		private PokerCards.Card card3 = null;
		private PokerCards.Card card4 = null;
		private PokerCards.Card card5 = null;
		/// <summary>
		/// Set from the scored hand at the end of each draw and passed to DetermineOutcome.
		/// </summary>
		private PokerCards.WinningPokerHands winningPokerHand = 0;
		private double _balance = 0;
		private long _amountWagered =0;
		/// <summary>
		/// True means the next Deal click starts a new hand. False means the next click is the
		/// draw, and only then do card clicks toggle holds.
		/// </summary>
		private bool firstDeal = true;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button _exitButton;
		private System.Windows.Forms.Label _titleLabel;

		
		private System.ComponentModel.Container components = null;

		// Declare the UI data and controls.
		private System.Windows.Forms.RichTextBox _payoutList;
		private System.Windows.Forms.GroupBox _payoutsGroupBox;
		private System.Windows.Forms.PictureBox _homerPictureBox;
		private System.Windows.Forms.RichTextBox _instructionsRichTextBox;
		private System.Windows.Forms.Label _yourHostLabel;

		/// <summary>
		/// The deck is built here but not shuffled; shuffling waits for the first Deal click.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			deck = new DeckOfCards();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out every control and wires the click handlers and the Load event. The payout text
		/// shown here is separate from the amounts credited in DetermineOutcome, so a change to one
		/// needs the same change to the other.
		/// </summary>
		private void InitializeComponent()
		{
			// Initialize UI controls.
			this.cardHolder1 = new System.Windows.Forms.PictureBox();
			this._dealButton = new System.Windows.Forms.Button();
			this._exitButton = new System.Windows.Forms.Button();
			this.cardHolder2 = new System.Windows.Forms.PictureBox();
			this.cardHolder3 = new System.Windows.Forms.PictureBox();
			this.cardHolder4 = new System.Windows.Forms.PictureBox();
			this.cardHolder5 = new System.Windows.Forms.PictureBox();
			this.card1Label = new System.Windows.Forms.Label();
			this.card2Label = new System.Windows.Forms.Label();
			this.card3Label = new System.Windows.Forms.Label();
			this.card4Label = new System.Windows.Forms.Label();
			this.card5Label = new System.Windows.Forms.Label();
			this._betMaxButton = new System.Windows.Forms.Button();
			this._balanceLabel = new System.Windows.Forms.Label();
			this._payoutLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._titleLabel = new System.Windows.Forms.Label();
			this._payoutList = new System.Windows.Forms.RichTextBox();
			this._payoutsGroupBox = new System.Windows.Forms.GroupBox();
			this._homerPictureBox = new System.Windows.Forms.PictureBox();
			this._instructionsRichTextBox = new System.Windows.Forms.RichTextBox();
			this._yourHostLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cardHolder1
			// 
			this.cardHolder1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cardHolder1.Location = new System.Drawing.Point(208, 328);
			this.cardHolder1.Name = "cardHolder1";
			this.cardHolder1.Size = new System.Drawing.Size(75, 100);
			this.cardHolder1.TabIndex = 1;
			this.cardHolder1.TabStop = false;
			this.cardHolder1.Click += new System.EventHandler(this.cardHolder1_Click);
			// 
			// _dealButton
			// 
			this._dealButton.BackColor = System.Drawing.SystemColors.Control;
			this._dealButton.Font = new System.Drawing.Font("Bookman Old Style", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._dealButton.Location = new System.Drawing.Point(488, 496);
			this._dealButton.Name = "_dealButton";
			this._dealButton.Size = new System.Drawing.Size(136, 64);
			this._dealButton.TabIndex = 2;
			this._dealButton.Text = "Deal";
			this._dealButton.Click += new System.EventHandler(this._dealButton_Click);
			// 
			// _exitButton
			// 
			this._exitButton.BackColor = System.Drawing.SystemColors.Control;
			this._exitButton.Font = new System.Drawing.Font("Bookman Old Style", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._exitButton.Location = new System.Drawing.Point(768, 528);
			this._exitButton.Name = "_exitButton";
			this._exitButton.Size = new System.Drawing.Size(112, 40);
			this._exitButton.TabIndex = 3;
			this._exitButton.Text = "E&xit";
			this._exitButton.Click += new System.EventHandler(this._exitButton_Click);
			// 
			// cardHolder2
			// 
			this.cardHolder2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cardHolder2.Location = new System.Drawing.Point(304, 328);
			this.cardHolder2.Name = "cardHolder2";
			this.cardHolder2.Size = new System.Drawing.Size(75, 100);
			this.cardHolder2.TabIndex = 4;
			this.cardHolder2.TabStop = false;
			this.cardHolder2.Click += new System.EventHandler(this.cardHolder2_Click);
			// 
			// cardHolder3
			// 
			this.cardHolder3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cardHolder3.Location = new System.Drawing.Point(400, 328);
			this.cardHolder3.Name = "cardHolder3";
			this.cardHolder3.Size = new System.Drawing.Size(75, 100);
			this.cardHolder3.TabIndex = 5;
			this.cardHolder3.TabStop = false;
			this.cardHolder3.Click += new System.EventHandler(this.cardHolder3_Click);
			// 
			// cardHolder4
			// 
			this.cardHolder4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cardHolder4.Location = new System.Drawing.Point(496, 328);
			this.cardHolder4.Name = "cardHolder4";
			this.cardHolder4.Size = new System.Drawing.Size(75, 100);
			this.cardHolder4.TabIndex = 6;
			this.cardHolder4.TabStop = false;
			this.cardHolder4.Click += new System.EventHandler(this.cardHolder4_Click);
			// 
			// cardHolder5
			// 
			this.cardHolder5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cardHolder5.Location = new System.Drawing.Point(592, 328);
			this.cardHolder5.Name = "cardHolder5";
			this.cardHolder5.Size = new System.Drawing.Size(75, 100);
			this.cardHolder5.TabIndex = 7;
			this.cardHolder5.TabStop = false;
			this.cardHolder5.Click += new System.EventHandler(this.cardHolder5_Click);
			// 
			// card1Label
			// 
			this.card1Label.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.card1Label.Location = new System.Drawing.Point(208, 440);
			this.card1Label.Name = "card1Label";
			this.card1Label.Size = new System.Drawing.Size(75, 23);
			this.card1Label.TabIndex = 8;
			this.card1Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// card2Label
			// 
			this.card2Label.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.card2Label.Location = new System.Drawing.Point(304, 440);
			this.card2Label.Name = "card2Label";
			this.card2Label.Size = new System.Drawing.Size(75, 23);
			this.card2Label.TabIndex = 9;
			this.card2Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// card3Label
			// 
			this.card3Label.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.card3Label.Location = new System.Drawing.Point(400, 440);
			this.card3Label.Name = "card3Label";
			this.card3Label.Size = new System.Drawing.Size(75, 23);
			this.card3Label.TabIndex = 10;
			this.card3Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// card4Label
			// 
			this.card4Label.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.card4Label.Location = new System.Drawing.Point(496, 440);
			this.card4Label.Name = "card4Label";
			this.card4Label.Size = new System.Drawing.Size(75, 23);
			this.card4Label.TabIndex = 11;
			this.card4Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// card5Label
			// 
			this.card5Label.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.card5Label.Location = new System.Drawing.Point(592, 440);
			this.card5Label.Name = "card5Label";
			this.card5Label.Size = new System.Drawing.Size(75, 23);
			this.card5Label.TabIndex = 12;
			this.card5Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _betMaxButton
			// 
			this._betMaxButton.Font = new System.Drawing.Font("Bookman Old Style", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._betMaxButton.Location = new System.Drawing.Point(248, 496);
			this._betMaxButton.Name = "_betMaxButton";
			this._betMaxButton.Size = new System.Drawing.Size(128, 64);
			this._betMaxButton.TabIndex = 13;
			this._betMaxButton.Text = "Bet 5";
			this._betMaxButton.Click += new System.EventHandler(this._betMaxButton_Click);
			// 
			// _balanceLabel
			// 
			this._balanceLabel.Font = new System.Drawing.Font("Bookman Old Style", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._balanceLabel.Location = new System.Drawing.Point(16, 232);
			this._balanceLabel.Name = "_balanceLabel";
			this._balanceLabel.Size = new System.Drawing.Size(240, 40);
			this._balanceLabel.TabIndex = 15;
			this._balanceLabel.Text = "Credits: $";
			this._balanceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _payoutLabel
			// 
			this._payoutLabel.Font = new System.Drawing.Font("Bookman Old Style", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._payoutLabel.Location = new System.Drawing.Point(272, 232);
			this._payoutLabel.Name = "_payoutLabel";
			this._payoutLabel.Size = new System.Drawing.Size(192, 40);
			this._payoutLabel.TabIndex = 16;
			this._payoutLabel.Text = "Payout: $";
			this._payoutLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(184, 304);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 168);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			// 
			// _titleLabel
			// 
			this._titleLabel.Font = new System.Drawing.Font("Bookman Old Style", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._titleLabel.Location = new System.Drawing.Point(56, 24);
			this._titleLabel.Name = "_titleLabel";
			this._titleLabel.Size = new System.Drawing.Size(416, 184);
			this._titleLabel.TabIndex = 0;
			this._titleLabel.Text = "Homer\'s Casino Video Poker";
			this._titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _payoutList
			// 
			this._payoutList.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this._payoutList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._payoutList.Font = new System.Drawing.Font("Bookman Old Style", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._payoutList.Location = new System.Drawing.Point(568, 40);
			this._payoutList.Name = "_payoutList";
			this._payoutList.ReadOnly = true;
			this._payoutList.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._payoutList.Size = new System.Drawing.Size(296, 224);
			this._payoutList.TabIndex = 19;
			this._payoutList.Text = "Royal Flush     \t\t5000\nStraight Flush  \t\t250 \n4 of a Kind       \t\t125\nFull House       \t\t40\nFlush               \t\t25\nStraight           \t\t20\n3 of a Kind       \t\t15\n2 Pair              \t\t10\nJacks" +
				" or Better\t\t5";
			// 
			// _payoutsGroupBox
			// 
			this._payoutsGroupBox.Font = new System.Drawing.Font("Bookman Old Style", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._payoutsGroupBox.Location = new System.Drawing.Point(544, 8);
			this._payoutsGroupBox.Name = "_payoutsGroupBox";
			this._payoutsGroupBox.Size = new System.Drawing.Size(344, 264);
			this._payoutsGroupBox.TabIndex = 20;
			this._payoutsGroupBox.TabStop = false;
			this._payoutsGroupBox.Text = "Payouts";
			// 
			// _homerPictureBox
			// 
			this._homerPictureBox.Location = new System.Drawing.Point(744, 312);
			this._homerPictureBox.Name = "_homerPictureBox";
			this._homerPictureBox.Size = new System.Drawing.Size(100, 128);
			this._homerPictureBox.TabIndex = 21;
			this._homerPictureBox.TabStop = false;
			// 
			// _instructionsRichTextBox
			// 
			this._instructionsRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._instructionsRichTextBox.Font = new System.Drawing.Font("Bookman Old Style", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._instructionsRichTextBox.Location = new System.Drawing.Point(24, 304);
			this._instructionsRichTextBox.Name = "_instructionsRichTextBox";
			this._instructionsRichTextBox.ReadOnly = true;
			this._instructionsRichTextBox.Size = new System.Drawing.Size(120, 264);
			this._instructionsRichTextBox.TabIndex = 23;
			this._instructionsRichTextBox.Text = "Instructions\n1. Place your bet by clicking the Bet 5 button.\n\n2. Click the Deal butt" +
				"on.\n\n3. Hold a card by clicking on it.\n\n4. Click the Draw button.\n\n5. Good luck" +
				"!\n\nHomer";
			// 
			// _yourHostLabel
			// 
			this._yourHostLabel.Font = new System.Drawing.Font("Bookman Old Style", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._yourHostLabel.Location = new System.Drawing.Point(752, 448);
			this._yourHostLabel.Name = "_yourHostLabel";
			this._yourHostLabel.Size = new System.Drawing.Size(88, 23);
			this._yourHostLabel.TabIndex = 24;
			this._yourHostLabel.Text = "Your Host";
			this._yourHostLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(902, 588);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._yourHostLabel,
																		  this._instructionsRichTextBox,
																		  this._homerPictureBox,
																		  this._payoutList,
																		  this._payoutLabel,
																		  this._balanceLabel,
																		  this._betMaxButton,
																		  this.card5Label,
																		  this.card4Label,
																		  this.card3Label,
																		  this.card2Label,
																		  this.card1Label,
																		  this._dealButton,
																		  this._exitButton,
																		  this.cardHolder5,
																		  this.cardHolder4,
																		  this.cardHolder3,
																		  this.cardHolder2,
																		  this.cardHolder1,
																		  this._titleLabel,
																		  this.groupBox1,
																		  this._payoutsGroupBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Homer\'s Casino - Video Poker";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Styles the controls, sets starting credits and disables Deal so the first action must be
		/// a bet. The Bitmap constructor throws if the host image is missing, which stops the load
		/// before the sound and the display hand.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{

			// Initialize the Form.
			this.BackColor = Color.Blue;

			// Initialize the temp data properties for the cardHolder picture boxes.
			cardHolder1.Tag = "";
			cardHolder2.Tag = "";
			cardHolder3.Tag = "";
			cardHolder4.Tag = "";
			cardHolder5.Tag = "";

			card1Label.ForeColor = Color.Yellow;
			card2Label.ForeColor = Color.Yellow;
			card3Label.ForeColor = Color.Yellow;
			card4Label.ForeColor = Color.Yellow;
			card5Label.ForeColor = Color.Yellow;
			
			// Initialize the controls.
			_balance = 100;
			_balanceLabel.BackColor = Color.Blue;
			_balanceLabel.ForeColor = Color.White;
			// Appends to the designer text, giving "Credits: $100"; later updates go through
			// RefreshBalance and use the "Balance: $" wording instead.
			_balanceLabel.Text = _balanceLabel.Text + _balance.ToString();
			
			_betMaxButton.BackColor = Color.SlateBlue;
			_betMaxButton.ForeColor = Color.White;
			
			_exitButton.BackColor = Color.SlateBlue;
			_exitButton.ForeColor = Color.White;
			
			_dealButton.BackColor = Color.SlateBlue;
			_dealButton.ForeColor = Color.White;
			_dealButton.Enabled = false;

			_payoutLabel.BackColor = Color.Blue;
			_payoutLabel.ForeColor = Color.White;
			
			_titleLabel.ForeColor = Color.Yellow;

			_payoutList.BackColor = Color.Blue;
			_payoutList.ForeColor = Color.Yellow;
			
			_payoutsGroupBox.ForeColor = Color.Yellow;
			
			// Initialize the host picture and label.
			string fileName = IMAGE_FILE_PATH + "YourHost.bmp";
			Bitmap bm = new Bitmap(fileName);
			
			_yourHostLabel.ForeColor = Color.Yellow;
			_yourHostLabel.BackColor = Color.Blue;
			_yourHostLabel.BorderStyle = BorderStyle.FixedSingle;

			_homerPictureBox.Image = bm;

			_instructionsRichTextBox.BackColor = Color.Blue;
			_instructionsRichTextBox.ForeColor = Color.Yellow;

			// Play the 'Press Any Key To Start' sound.
			string soundFile = SOUND_FILE_PATH + "anykey.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			// The display hand is not scored. The first real deal overwrites all five cards
			// because every Tag starts empty.
			DealRoyalFlush();
		}
		
		/// <summary>
		/// Builds five cards from fixed indices and loads their bitmaps. The index-to-card mapping
		/// is defined inside Card.
		/// </summary>
		private void DealRoyalFlush()
		{
			Bitmap bm = null;
			
			// Show the Royal Flush.
			card1 = new Card(35);
			bm = new Bitmap(CARD_IMAGE_FILE_PATH + card1.ImageFile);
			cardHolder1.Image = bm;
			
			card2 = new Card(36);
			bm = new Bitmap(CARD_IMAGE_FILE_PATH + card2.ImageFile);
			cardHolder2.Image = bm;
			
			card3 = new Card(37);
			bm = new Bitmap(CARD_IMAGE_FILE_PATH + card3.ImageFile);
			cardHolder3.Image = bm;
			
			card4 = new Card(38);
			bm = new Bitmap(CARD_IMAGE_FILE_PATH + card4.ImageFile);
			cardHolder4.Image = bm;
			
			card5 = new Card(26);
			bm = new Bitmap(CARD_IMAGE_FILE_PATH + card5.ImageFile);
			cardHolder5.Image = bm;
		}

		private void PlayLoserSound()
		{
			string soundFile = SOUND_FILE_PATH + "Doh.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
		}
		
		private void PlayWinnerSound()
		{
			string soundFile = SOUND_FILE_PATH + "WooHoo.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
		}
		
		/// <summary>
		/// Credits a fixed amount for each listed hand and shows it as the payout. Any other value
		/// falls to the default case, which pays 0. The 5-credit wager was already taken when the
		/// bet was placed. For example, 100 minus 5 is 95; Jacks or Better adds 5 and returns the
		/// balance to 100, while Two Pair brings it to 105.
		/// </summary>
		private void DetermineOutcome(WinningPokerHands winningPokerHand)
		{
			switch(winningPokerHand)
			{
				case WinningPokerHands.RoyalFlush:
					PlayWinnerSound();
					_balance += 5000;
					RefreshPayoutLabel(5000);
					break;
				case WinningPokerHands.StraightFlush:
					PlayWinnerSound();
					_balance += 250;
					RefreshPayoutLabel(250);
					break;
				case WinningPokerHands.FourOfAKind:
					PlayWinnerSound();
					_balance += 125;
					RefreshPayoutLabel(125);
					break;
				case WinningPokerHands.FullHouse:
					PlayWinnerSound();
					_balance += 40;
					RefreshPayoutLabel(40);
					break;
				case WinningPokerHands.Flush:
					PlayWinnerSound();
					_balance += 25;
					RefreshPayoutLabel(25);
					break;
				case WinningPokerHands.Straight:
					PlayWinnerSound();
					_balance += 20;
					RefreshPayoutLabel(20);
					break;
				case WinningPokerHands.ThreeOfAKind:
					PlayWinnerSound();
					_balance += 15;
					RefreshPayoutLabel(15);
					break;
				case WinningPokerHands.TwoPair:
					PlayWinnerSound();
					_balance += 10;
					RefreshPayoutLabel(10);
					break;
				case WinningPokerHands.JacksOrBetter:
					PlayWinnerSound();
					_balance += 5;
					RefreshPayoutLabel(5);
					break;
				default:
					PlayLoserSound();
					RefreshPayoutLabel(0);
					break;
			}
			RefreshBalance();
			// Checked after every hand. Accepting the offer resets the balance to 100; declining
			// ends the application.
			if (_balance <= 0)
			{	
				// Would you like some more money?
				DialogResult result = MessageBox.Show("Would you like some more money?", "Homer's Casino", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					_balance = 100;
					RefreshBalance();
				}
				else
				{
					Application.Exit();
				}
			}
		}
		
		private void RefreshPayoutLabel(long payout)
		{
			_payoutLabel.Text = "Payout: $" + payout.ToString();
		}

		/// <summary>
		/// Packs the five cards, in position order, into an array for PokerHand to evaluate. These
		/// parameters hide the fields of the same names.
		/// </summary>
		private PokerCards.WinningPokerHands GetResult(PokerCards.Card card1, PokerCards.Card card2, PokerCards.Card card3, PokerCards.Card card4, PokerCards.Card card5)
		{		
			PokerCards.Card[] cards = new PokerCards.Card[5] {card1, card2, card3, card4, card5};
			
			PokerCards.PokerHand pokerHand = new PokerHand(cards);
			
			return pokerHand.GetResult();
		}

		/// <summary>
		/// Clears every hold marker and label. This must run before the next hand, because the
		/// first Deal click replaces only positions whose Tag is not "held".
		/// </summary>
		private void ClearCardLabels()
		{
			card1Label.Text = "";
			card1Label.BorderStyle = BorderStyle.None;
			cardHolder1.BorderStyle = BorderStyle.None;
			cardHolder1.Tag = "";

			card2Label.Text = "";
			card2Label.BorderStyle = BorderStyle.None;
			cardHolder2.BorderStyle = BorderStyle.None;
			cardHolder2.Tag = "";

			card3Label.Text = "";
			card3Label.BorderStyle = BorderStyle.None;
			cardHolder3.BorderStyle = BorderStyle.None;
			cardHolder3.Tag = "";

			card4Label.Text = "";
			card4Label.BorderStyle = BorderStyle.None;
			cardHolder4.BorderStyle = BorderStyle.None;
			cardHolder4.Tag = "";

			card5Label.Text = "";
			card5Label.BorderStyle = BorderStyle.None;
			cardHolder5.BorderStyle = BorderStyle.None;
			cardHolder5.Tag = "";
		}

		private void RefreshBalance()
		{
			// Update balance label.
			_balanceLabel.Text = "Balance: $" + _balance.ToString();
		}

		/// <summary>
		/// A single button serves both phases of a hand, and firstDeal decides which phase this
		/// click runs.
		/// </summary>
		private void _dealButton_Click(object sender, System.EventArgs e)
		{
			// Shuffle the deck before a new hand.
			if (firstDeal)
				deck.Shuffle();

			// The sound object is created before the cards change and played once all the images
			// are updated.
			string soundFile = SOUND_FILE_PATH + "talkend.wav";
			SoundFile sFile = new SoundFile(soundFile);
			
			Bitmap bm = null;
			
			// Tag is always a string here, because it is set only to "" or "held". For example, if
			// positions 1 and 3 are held on the draw, new cards from the same deck go only into
			// positions 2, 4 and 5.
			if ((string)cardHolder1.Tag != "held")
			{
				card1 = deck.Deal();
				bm = new Bitmap(CARD_IMAGE_FILE_PATH + card1.ImageFile);
				cardHolder1.Image = bm;
			}
			
			if ((string)cardHolder2.Tag != "held")
			{
				card2 = deck.Deal();
				bm = new Bitmap(CARD_IMAGE_FILE_PATH + card2.ImageFile);
				cardHolder2.Image = bm;
			}

			if ((string)cardHolder3.Tag != "held")
			{
				card3 = deck.Deal();
				bm = new Bitmap(CARD_IMAGE_FILE_PATH + card3.ImageFile);
				cardHolder3.Image = bm;
			}
			
			if ((string)cardHolder4.Tag != "held")
			{
				card4 = deck.Deal();
				bm = new Bitmap(CARD_IMAGE_FILE_PATH + card4.ImageFile);
				cardHolder4.Image = bm;
			}

			if ((string)cardHolder5.Tag != "held")
			{
				card5 = deck.Deal();
				bm = new Bitmap(CARD_IMAGE_FILE_PATH + card5.ImageFile);
				cardHolder5.Image = bm;
			}
			sFile.Play();
			
			// Switches to the draw phase after the first deal. After the draw, it switches back
			// and finishes the hand.
			if (firstDeal)
			{
				firstDeal = false;
				_dealButton.Text = "Draw";		
			}
			else
			{
				firstDeal = true;
				// Holds are cleared before scoring. The scoring uses only the card fields, so it
				// is not affected.
				ClearCardLabels();
			
				winningPokerHand = GetResult(card1, card2, card3, card4, card5);
			
				_dealButton.Text = "Deal";
				// Deal is disabled and Bet re-enabled, so the next hand needs another wager.
				_dealButton.Enabled = false;
				_betMaxButton.Enabled = true;
			
				DetermineOutcome(winningPokerHand);
			}
		}

		private void _exitButton_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Clicks are ignored outside the draw phase: before a hand is dealt, after the draw, and
		/// while the display hand is shown. BorderStyle tracks the toggle state, and Tag is the
		/// value the draw reads.
		/// </summary>
		private void cardHolder1_Click(object sender, System.EventArgs e)
		{
			if (firstDeal)
				return;
			
			// Play the 'hold' sound.
			string soundFile = SOUND_FILE_PATH + "click.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			if (cardHolder1.BorderStyle==BorderStyle.None)
			{
				cardHolder1.BorderStyle = BorderStyle.FixedSingle;
				cardHolder1.Tag = "held";
				card1Label.Text = "Hold";
				card1Label.BorderStyle = BorderStyle.Fixed3D;
			}
			else
			{
				cardHolder1.BorderStyle = BorderStyle.None;
				cardHolder1.Tag = "";
				card1Label.Text = "";
				card1Label.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Same hold toggle as cardHolder1_Click, for the second position.
		/// </summary>
		private void cardHolder2_Click(object sender, System.EventArgs e)
		{
			if (firstDeal)
				return;
			
			// Play the 'hold' sound.
			string soundFile = SOUND_FILE_PATH + "click.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			if (cardHolder2.BorderStyle==BorderStyle.None)
			{
				cardHolder2.BorderStyle = BorderStyle.FixedSingle;
				cardHolder2.Tag = "held";
				card2Label.Text = "Hold";
				card2Label.BorderStyle = BorderStyle.Fixed3D;
			}
			else
			{
				cardHolder2.BorderStyle = BorderStyle.None;
				cardHolder2.Tag = "";
				card2Label.Text = "";
				card2Label.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Same hold toggle as cardHolder1_Click, for the third position.
		/// </summary>
		private void cardHolder3_Click(object sender, System.EventArgs e)
		{
			if (firstDeal)
				return;
			
			// Play the 'hold' sound.
			string soundFile = SOUND_FILE_PATH + "click.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			if (cardHolder3.BorderStyle==BorderStyle.None)
			{
				cardHolder3.BorderStyle = BorderStyle.FixedSingle;
				cardHolder3.Tag = "held";
				card3Label.Text = "Hold";
				card3Label.BorderStyle = BorderStyle.Fixed3D;
			}
			else
			{
				cardHolder3.BorderStyle = BorderStyle.None;
				cardHolder3.Tag = "";
				card3Label.Text = "";
				card3Label.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Same hold toggle as cardHolder1_Click, for the fourth position.
		/// </summary>
		private void cardHolder4_Click(object sender, System.EventArgs e)
		{
			if (firstDeal)
				return;
			
			// Play the 'hold' sound.
			string soundFile = SOUND_FILE_PATH + "click.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			if (cardHolder4.BorderStyle==BorderStyle.None)
			{
				cardHolder4.BorderStyle = BorderStyle.FixedSingle;
				cardHolder4.Tag = "held";
				card4Label.Text = "Hold";
				card4Label.BorderStyle = BorderStyle.Fixed3D;
			}
			else
			{
				cardHolder4.BorderStyle = BorderStyle.None;
				cardHolder4.Tag = "";
				card4Label.Text = "";
				card4Label.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Same hold toggle as cardHolder1_Click, for the fifth position.
		/// </summary>
		private void cardHolder5_Click(object sender, System.EventArgs e)
		{
			if (firstDeal)
				return;
			
			// Play the 'hold' sound.
			string soundFile = SOUND_FILE_PATH + "click.wav";
			SoundFile sFile = new SoundFile(soundFile);
			sFile.Play();
			
			if (cardHolder5.BorderStyle==BorderStyle.None)
			{
				cardHolder5.BorderStyle = BorderStyle.FixedSingle;
				cardHolder5.Tag = "held";
				card5Label.Text = "Hold";
				card5Label.BorderStyle = BorderStyle.Fixed3D;
			}
			else
			{
				cardHolder5.BorderStyle = BorderStyle.None;
				cardHolder5.Tag = "";
				card5Label.Text = "";
				card5Label.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Takes the 5-credit wager up front, so DetermineOutcome adds only the gross payout.
		/// Disabling this button until the draw finishes allows just one wager per hand.
		/// </summary>
		private void _betMaxButton_Click(object sender, System.EventArgs e)
		{
			// Simulate a wager.
			_amountWagered = 5;
			
			// Subtract 5 credits from the player's balance.
			_balance -= 5;
			
			// Update the users balance.
			RefreshBalance();
			
			// Allow the player to deal the cards.
			_dealButton.Enabled = true;
			
			// Disable the bet max button.
			_betMaxButton.Enabled = false;
			
			// Play the wager sound.
			string soundFile = SOUND_FILE_PATH + "CASHREG.WAV";
			// The cash register sound plays after the balance and buttons have been updated.
			SoundFile sFile = new SoundFile(soundFile);
			
			sFile.Play();

		}
	}
}
