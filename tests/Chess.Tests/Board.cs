using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Chess;
using Xunit;

// Form1 and the static DrawRoutines it paints with are shared state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chess.Tests {
	// Reaches Form1's private members by reflection and uses the board as a person would: paints it and drags with the mouse
	static class Board {
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Draw is a static field, so it is read with a null target, and every Form1 paints through
		/// the same instance.
		/// </summary>
		public static DrawRoutines Draw => (DrawRoutines) typeof(Form1).GetField("Draw", Private).GetValue(null);

		public static object Field(Form1 form, string name) => typeof(Form1).GetField(name, Private).GetValue(form);

		public static Form1.BoardAndPieces Position(Form1 form) => (Form1.BoardAndPieces) Field(form, "bP");

		public static ArrayList Game(Form1 form) => (ArrayList) Field(form, "currentGame");

		// a Form1 made as WinMain makes it, painted once so that it knows the size of its squares
		public static Form1 Create() {
			// flipped lives on the shared static Draw, so a test that flipped the view would
			// otherwise hand the next form a flipped board.
			Draw.dispBoard.flipped = false;
			Form1 form = new Form1();
			Paint(form);
			return form;
		}

		public static Bitmap Paint(Form1 form) {
			Bitmap bitmap = new Bitmap(form.pictureBox1.Width, form.pictureBox1.Height);
			using(Graphics g = Graphics.FromImage(bitmap))
				Raise(form.pictureBox1, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)));
			return bitmap;
		}

		// raises a control's event, so that the handler InitializeComponent wired to it runs
		public static void Raise(Control control, string onEvent, EventArgs e) {
			control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		// the centre of the square in column, row of the view: (0,0) bottom left
		public static Point Pixel(int column, int row) {
			// The board fills the box less a margin of 2*dC on each side, split into eight. For
			// example, with picBox1Size 400 and dC 10, a square is 45 wide and the centre of (0,0)
			// is (42, 357) after truncation.
			float width = (Draw.picBox1Size - 4 * Draw.dC) / 8;
			return new Point((int) (2 * Draw.dC + (column + 0.5f) * width), (int) (Draw.picBox1Size - 2 * Draw.dC - (row + 0.5f) * width));
		}

		// the centre of a square named as "e2", in the view as it is (flipped or not)
		public static Point Pixel(string square) {
			int x = square[0] - 'a', y = square[1] - '1';
			// Flipping mirrors both files and ranks: e2, which is (4,1), is shown at (3,6).
			return Draw.dispBoard.flipped ? Pixel(7 - x, 7 - y) : Pixel(x, y);
		}

		public static void Drag(Form1 form, Point from, Point to) {
			Raise(form.pictureBox1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			// The midpoint move means the handler sees the piece moving between press and release,
			// as with a real drag.
			Raise(form.pictureBox1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (from.X + to.X) / 2, (from.Y + to.Y) / 2, 0));
			Raise(form.pictureBox1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			Raise(form.pictureBox1, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
		}

		// plays moves such as "e2e4 e7e5" with the mouse
		public static void Play(Form1 form, string moves) {
			// Each move is exactly four characters with single spaces between moves. A doubled
			// space gives an empty move, and Substring throws on it.
			foreach(string move in moves.Split(' '))
				Drag(form, Pixel(move.Substring(0, 2)), Pixel(move.Substring(2, 2)));
		}

		// what stands on a square of a position: "wp" a white pawn, "bK" the black king, "" nothing
		public static string At(Form1.BoardAndPieces position, string square) {
			// sqBoard is indexed [file, rank] from zero: "a1" is [0,0].
			Form1.Square s = position.sqBoard[square[0] - 'a', square[1] - '1'];
			// As the tests use them, "k" is a knight and "K" the king: "wk" stands on g1 at the
			// start.
			return s.visible ? (s.color ? "w" : "b") + (char) s.type : "";
		}

		public static string At(Form1 form, string square) => At(Position(form), square);
	}
}
