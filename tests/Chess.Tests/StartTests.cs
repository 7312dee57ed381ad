using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Chess.Tests {
	public class StartTests {
		// a square of the view, a little inside its edges
		static Rectangle Square(int column, int row) {
			Point centre = Board.Pixel(column, row);
			// Half a square less 2 pixels keeps the neighbouring squares' edges out. For example,
			// a square 45 wide gives half 20 and a 40 by 40 area.
			int half = (int) ((Board.Draw.picBox1Size - 4 * Board.Draw.dC) / 16) - 2;
			return new Rectangle(centre.X - half, centre.Y - half, 2 * half, 2 * half);
		}

		// the margin under a column and the one beside a row of the view
		static Rectangle UnderColumn(int column) {
			Rectangle square = Square(column, 0);
			// The margin under the board is 2*dC high and runs to the bottom of the box.
			return new Rectangle(square.X, (int) (Board.Draw.picBox1Size - 2 * Board.Draw.dC), square.Width, (int) (2 * Board.Draw.dC));
		}

		static Rectangle BesideRow(int row) {
			Rectangle square = Square(0, row);
			return new Rectangle(0, square.Y, (int) (2 * Board.Draw.dC), square.Height);
		}

		static int Count(Bitmap bitmap, Rectangle area, System.Func<Color, bool> test) {
			int n = 0;
			for(int x = area.Left; x < area.Right; x++)
				for(int y = area.Top; y < area.Bottom; y++)
					if(test(bitmap.GetPixel(x, y))) n++;
			return n;
		}

		/// <summary>
		/// A new Bitmap starts fully transparent, so any pixel the paint touched has alpha above
		/// zero.
		/// </summary>
		static bool Drawn(Color c) => c.A > 0;

		// which pixels of an area are drawn on
		static string Mask(Bitmap bitmap, Rectangle area) {
			string mask = "";
			for(int x = area.Left; x < area.Right; x++)
				for(int y = area.Top; y < area.Bottom; y++)
					mask += Drawn(bitmap.GetPixel(x, y)) ? "1" : "0";
			return mask;
		}

		/// <summary>
		/// Below 150 of the 765 a pixel's three channels can add up to.
		/// </summary>
		static bool Dark(Color c) => c.A > 0 && c.R + c.G + c.B < 150;

		[Fact]
		public void StartShowsThePiecesTheCoordinatesAndFitsTheBoardToTheWindow() {
			Form1 form = Board.Create();
			Bitmap board = Board.Paint(form);
			// e2 and e4 are both light squares: a white pawn on e2, nothing on e4
			Assert.True(Count(board, Square(4, 1), c => c.ToArgb() != Color.Wheat.ToArgb()) > 50);
			Assert.Equal(0, Count(board, Square(4, 3), c => c.ToArgb() != Color.Wheat.ToArgb()));
			// Square (4,7) is e8, where the black king stands.
			Assert.True(Count(board, Square(4, 7), Dark) > 100);
			// the letter under the a-file and the number beside rank 1 stand in the margin
			Assert.True(Count(board, UnderColumn(0), Drawn) > 5);
			Assert.True(Count(board, BesideRow(0), Drawn) > 5);

			form.ClientSize = new Size(300, 500);
			Assert.Equal(280, form.pictureBox1.Width);
			// The board stays square and follows the narrower side: a client area 300 wide gives a
			// box of 280 by 280.
			Assert.Equal(280, form.pictureBox1.Height);
		}

		[Fact]
		public void FlipBoardTurnsPiecesCoordinatesAndMouseAndCtrlFTurnsThemBack() {
			Form1 form = Board.Create();
			Bitmap before = Board.Paint(form);
			((MenuItem) Board.Field(form, "menuFlipBoardItem")).PerformClick();
			// flipped lives on the static Draw that every form shares.
			Assert.True(Board.Draw.dispBoard.flipped);
			Bitmap after = Board.Paint(form);

			// bottom left: the white rook of a1 before, the black rook of h8 after
			Assert.True(Count(after, Square(0, 0), Dark) > 2 * Count(before, Square(0, 0), Dark));
			// the letter under the first column is another (h), and so is the number beside the first row (8)
			Assert.NotEqual(Mask(before, UnderColumn(0)), Mask(after, UnderColumn(0)));
			Assert.NotEqual(Mask(before, BesideRow(0)), Mask(after, BesideRow(0)));

			// the mouse picks up the pawn that e2 shows in the flipped view, not the one of the unflipped view
			Board.Drag(form, Board.Pixel(3, 6), Board.Pixel(3, 4));
			Assert.Equal("wp", Board.At(form, "e4"));

			// ProcessCmdKey is protected, so it is reached by reflection. The form's override
			// runs, and a true result means the key was handled.
			object[] ctrlF = { new Message(), Keys.Control | Keys.F };
			Assert.True((bool) typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, ctrlF));
			Assert.False(Board.Draw.dispBoard.flipped);
		}
	}
}
