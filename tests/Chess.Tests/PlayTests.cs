using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Chess.Tests {
	public class PlayTests {
		[Fact]
		public void DraggingAPieceToASquareItReachesMovesIt() {
			Form1 form = Board.Create();
			Board.Play(form, "e2e4");
			Assert.Equal("wp", Board.At(form, "e4"));
			Assert.Equal("", Board.At(form, "e2"));
			Form1.BoardAndPieces position = Board.Position(form);
			// board[12] is the pawn that began on e2. pos is (file, rank) from zero, so e4 is
			// (4,3).
			Assert.Equal(new PointF(4, 3), position.board[12].pos);
			// false means black is to move.
			Assert.False(position.turn);
			// The start position plus the one after e2e4.
			Assert.Equal(2, Board.Game(form).Count);
		}

		[Fact]
		public void ACheckMustBeAnsweredAndAPinnedPieceCannotMove() {
			Form1 form = Board.Create();
			Board.Play(form, "e2e4 e7e6 d2d3 f8b4");
			// in check from the bishop on b4: h2-h3 does not answer it
			Board.Play(form, "h2h3");
			Assert.Equal("wp", Board.At(form, "h2"));
			Board.Play(form, "b1d2 g8f6");
			Assert.Equal("wk", Board.At(form, "d2"));
			// the knight on d2 shields its king from the bishop
			Board.Play(form, "d2f3");
			Assert.Equal("wk", Board.At(form, "d2"));
			// A refused move leaves white to move.
			Assert.True(Board.Position(form).turn);
		}

		[Fact]
		public void APawnTakesEnPassantAndIsPromotedOnTheLastRank() {
			Form1 form = Board.Create();
			// two squares only from its first square
			Board.Play(form, "e2e4 a7a6 e4e6");
			Assert.Equal("wp", Board.At(form, "e4"));
			// d7d5 then e5d6 takes en passant: the black pawn on d5 goes although d6 was empty.
			Board.Play(form, "e4e5 d7d5 e5d6");
			Assert.Equal("wp", Board.At(form, "d6"));
			Assert.Equal("", Board.At(form, "d5"));
			// The pawn taken en passant stays in board and is only hidden.
			Assert.False(Board.Position(form).board[27].visible);
			// taking on c7, then on b8 where it becomes a queen
			Board.Play(form, "a6a5 d6c7 a5a4 c7b8");
			Assert.Equal("wq", Board.At(form, "b8"));
			// Promotion changes the type of the same entry, the pawn that began on e2.
			Assert.Equal((sbyte) 'q', Board.Position(form).board[12].type);
		}

		[Fact]
		public void TheKingCastlesButNotThroughAnAttackedSquare() {
			Form1 form = Board.Create();
			Board.Play(form, "e2e4 e7e5 g1f3 b8c6 f1c4 g8f6");
			// a bishop stops on the piece it takes: it cannot pass f7 to g8
			Board.Play(form, "c4g8");
			Assert.Equal("wb", Board.At(form, "c4"));
			Board.Play(form, "e1g1");
			Assert.Equal("wK", Board.At(form, "g1"));
			Assert.Equal("wr", Board.At(form, "f1"));
			Assert.Equal("", Board.At(form, "h1"));
			// board[7] is the rook that began on h1, now at (5,0), which is f1.
			Assert.Equal(new PointF(5, 0), Board.Position(form).board[7].pos);

			form = Board.Create();
			// the bishop on a6 attacks f1, which the king would pass
			Board.Play(form, "e2e4 b7b6 g2g3 c8a6 f1g2 b8c6 g1f3 g8f6 e1g1");
			Assert.Equal("wK", Board.At(form, "e1"));
			Assert.Equal("wr", Board.At(form, "h1"));
			Assert.True(Board.Position(form).turn);

			form = Board.Create();
			// the rook has been to g1 and back
			Board.Play(form, "e2e4 e7e5 g1f3 b8c6 f1c4 g8f6 h1g1 f8c5 g1h1 d7d6 e1g1");
			// The rook is back on h1, but having moved, it still bars castling.
			Assert.Equal("wK", Board.At(form, "e1"));
		}

		[Fact]
		public void DropsThatAreNoMoveLeaveThePositionAsItWas() {
			Form1 form = Board.Create();
			Point e2 = Board.Pixel("e2");
			// off the board in the margin beside a3, where the knight could go, and below it
			Board.Drag(form, Board.Pixel("b1"), new Point((int) Board.Draw.dC, Board.Pixel("a3").Y));
			// 40 pixels below the picture box, outside the board and its margin.
			Board.Drag(form, e2, new Point(e2.X, (int) Board.Draw.picBox1Size + 40));
			// a press on the letter g below the board holds no piece, so the knight on g1 stays
			Board.Drag(form, new Point(Board.Pixel("g1").X, (int) (Board.Draw.picBox1Size - Board.Draw.dC)), Board.Pixel("f3"));
			// on a square the pawn cannot reach, a black piece while white moves, a press on an empty square
			Board.Play(form, "e2e5 e7e5 e4e5");
			// a second button pressed while the pawn is held over e5 puts it back on e2
			Point e5 = Board.Pixel("e5");
			Board.Raise(form.pictureBox1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, e2.X, e2.Y, 0));
			Board.Raise(form.pictureBox1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, e5.X, e5.Y, 0));
			Board.Drag(form, e5, e5);
			Board.Raise(form.pictureBox1, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, e5.X, e5.Y, 0));
			Form1.BoardAndPieces position = Board.Position(form);
			Form1.BoardAndPieces start = new Form1.BoardAndPieces();
			Assert.True(Form1.BoardAndPieces.op_Equality(ref position, ref start));
			// Only the start position is in the game: none of the drops added one.
			Assert.Single(Board.Game(form));
		}
	}
}
