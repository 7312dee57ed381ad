/*
 * Plays moves with the mouse, then steps through the game by clicking Form1's navigation menu
 * items, found by field name. It checks that stepping past either end stays put, and that a move
 * from an earlier position replaces the later ones.
 */
using System.Windows.Forms;
using Xunit;

namespace Chess.Tests {
	public class NavigationTests {
		/// <summary>
		/// PerformClick runs the item's Click handler without opening the menu.
		/// </summary>
		static void Click(Form1 form, string menuItem) => ((MenuItem) Board.Field(form, menuItem)).PerformClick();

		[Fact]
		public void TheMenuStepsThroughTheGameAndAMoveFromAnEarlierPositionReplacesWhatFollowed() {
			Form1 form = Board.Create();
			Board.Play(form, "e2e4 e7e5 g1f3");
			Click(form, "previousMove");
			Assert.Equal(2, Board.Position(form).moveNr);
			Assert.Equal("wk", Board.At(form, "g1"));
			Click(form, "nextMove");
			Assert.Equal("wk", Board.At(form, "f3"));
			Click(form, "nextMove");
			Assert.Equal(3, Board.Position(form).moveNr);
			// Stepping back from the start keeps moveNr at 0.
			Click(form, "startOfGame");
			Click(form, "previousMove");
			Assert.Equal(0, Board.Position(form).moveNr);
			Assert.Equal("wp", Board.At(form, "e2"));
			Click(form, "endOfGame");
			// Stepping forward from the end keeps moveNr at 3.
			Click(form, "nextMove");
			Assert.Equal(3, Board.Position(form).moveNr);
			Assert.Equal("wk", Board.At(form, "f3"));

			Click(form, "previousMove");
			// From move 2, b1c3 takes g1f3's place, so the game still holds the start and three
			// positions.
			Board.Play(form, "b1c3");
			Assert.Equal(4, Board.Game(form).Count);
			Form1.BoardAndPieces third = (Form1.BoardAndPieces) Board.Game(form)[3];
			Assert.Equal("wk", Board.At(third, "c3"));
			Assert.Equal("wk", Board.At(third, "g1"));
			// the positions before it are still those of the game
			Form1.BoardAndPieces second = (Form1.BoardAndPieces) Board.Game(form)[2];
			Assert.Equal("wk", Board.At(second, "b1"));
			Assert.Equal("bp", Board.At(second, "e5"));
			Form1.BoardAndPieces first = (Form1.BoardAndPieces) Board.Game(form)[0];
			Form1.BoardAndPieces start = new Form1.BoardAndPieces();
			Assert.True(Form1.BoardAndPieces.op_Equality(ref first, ref start));
		}
	}
}
