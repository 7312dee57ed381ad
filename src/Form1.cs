/*
 * Shows a chess board in a window, lets the user drag pieces with the mouse, and accepts a drop
 * only when it matches a generated legal move. Every position reached is stored, so the menu
 * buttons can step back and forth through the game. The position in bP has two views kept in step:
 * a 32-entry piece array and an 8x8 square array that points back into it. On a drop,
 * GenerateLegalMoves tries each candidate on a scratch copy with MakeMove, keeps it if the mover's
 * king is not attacked, and undoes it with UnMakeMove. The accepted move is then replayed on bP,
 * and Paint draws the result through the shared DrawRoutines instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chess {
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form {
		public System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Shared drawing helper. Its dC margin, picBox1Size and dispBoard.flipped values are set
		/// and read by the resize, paint, menu and mouse code below.
		/// </summary>
		static DrawRoutines Draw=new DrawRoutines();
		/// <summary>
		/// When true, legal-move generation also stores a full board copy for each legal move,
		/// besides its BoardChanges record.
		/// </summary>
		bool speedTest = false;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuFlipBoardItem;

		/// <summary>
		/// One chess piece. Type is a letter code ('K' king, 'q' queen, 'r' rook, 'b' bishop, 'k'
		/// knight, 'p' pawn), pos is in square units with x the file and y the rank, and pieceMovNr
		/// counts the piece's moves, which castling reads.
		/// </summary>
		public struct Piece {
			public bool color;
			public sbyte type;
			public bool visible;
			public int pieceMovNr;
			/// <summary>
			/// Whole numbers while the piece rests on a square; fractional while it is dragged, so
			/// the drawing follows the mouse.
			/// </summary>
			public PointF pos;
			static public Piece op_Assign(ref Piece lhs,ref Piece rhs) {
				lhs.color = rhs.color;
				lhs.type = rhs.type;
				lhs.visible = rhs.visible;
				lhs.pieceMovNr = rhs.pieceMovNr;
				lhs.pos = rhs.pos;
				return lhs;
			}
			static public bool op_Equality(ref Piece lhs,ref Piece rhs) {
				if(lhs.color!=rhs.color) return false;
				if(lhs.type!=rhs.type) return false;
				if(lhs.visible!=rhs.visible) return false;
				if(lhs.pieceMovNr!=rhs.pieceMovNr) return false;
				if(lhs.pos!=rhs.pos) return false;
				return true;
			}
		};


		/// <summary>
		/// Contents of one square: visible means occupied, and pieceNr, color and type copy the
		/// occupying piece. When visible is false the other fields keep their old values, which
		/// UnMakeMove relies on.
		/// </summary>
		public struct Square {
			public bool visible;
			public bool color;
			public int pieceNr;
			public sbyte type;
			static public Square op_Assign(ref Square lhs,ref Square rhs) {
				lhs.color = rhs.color;
				lhs.visible = rhs.visible;
				lhs.pieceNr = rhs.pieceNr;
				lhs.type = rhs.type;
				return lhs;
			}
		}
		/// <summary>
		/// A full position: the piece array and the square array must describe the same pieces. It
		/// also holds the side to move, the move count, the en passant state and whether the side
		/// to move is in check.
		/// </summary>
		public struct BoardAndPieces {
			public Piece[] board;
			public Square[,] sqBoard;
			public int moveNr;
			public bool turn;
			/// <summary>
			/// Set right after a pawn's double step; enPasP is then the square that pawn landed on.
			/// </summary>
			public bool enPassant;
			public Point enPasP;
			public bool turnKingInCheck;
			/// <summary>
			/// The piece array must be filled before InitSqBoard, which builds the squares from it.
			/// </summary>
			public BoardAndPieces() {
				board = new Piece[32];
				sqBoard = new Square[8,8];
				InitBoard();
				InitSqBoard();
				moveNr = 0;
				turn = true;
				enPassant = false;
				turnKingInCheck = false;
			}
			/// <summary>
			/// Copies rhs element by element into the arrays lhs already owns, so lhs must have
			/// been constructed with its own arrays; afterwards the two positions share no array.
			/// </summary>
			static public BoardAndPieces op_Assign(ref BoardAndPieces lhs,ref BoardAndPieces rhs) {
				for(int i=0;i<32;i++) {
					Piece.op_Assign(ref lhs.board[i], ref rhs.board[i]);
				}
				lhs.turn = rhs.turn;
				lhs.enPassant = rhs.enPassant;
				lhs.enPasP = rhs.enPasP;
				lhs.moveNr = rhs.moveNr;
				lhs.turnKingInCheck = rhs.turnKingInCheck;
				for(int x=0;x<8;x++)
					for(int y=0;y<8;y++)
						lhs.sqBoard[x,y] = rhs.sqBoard[x,y];
				return lhs;
			}
			/// <summary>
			/// The square array and the check flag are not compared, and enPasP counts only while
			/// enPassant is set.
			/// </summary>
			static public bool op_Equality(ref BoardAndPieces lhs,ref BoardAndPieces rhs) {
				if(lhs.turn != rhs.turn) return false;
				if(lhs.enPassant != rhs.enPassant) return false;
				if(lhs.enPassant) {
					if(lhs.enPasP != rhs.enPasP) return false;
				}
				if(lhs.moveNr != rhs.moveNr) return false;
				for(int i=0;i<32;i++)
					if(!Piece.op_Equality(ref lhs.board[i], ref rhs.board[i])) return false;
				return true;
			}
			/// <summary>
			/// Sets the piece numbering the rest of the code depends on: 0-7 are the back rank and
			/// 8-15 the pawns of the true side on ranks 0 and 1, and 16-31 are the same for the
			/// false side on ranks 7 and 6. The kings are 4 and 20.
			/// </summary>
			void InitBoard() {
				board[ 0].type = (sbyte) 'r';
				board[ 0].color = true;
				board[ 0].pos.X = 0;
				board[ 0].pos.Y = 0;
				board[ 0].visible = true;
				board[ 0].pieceMovNr = 0;
				board[ 1].type = (sbyte) 'k';
				board[ 1].color = true;
				board[ 1].pos.X = 1;
				board[ 1].pos.Y = 0;
				board[ 1].visible = true;
				board[ 1].pieceMovNr = 0;
				board[ 2].type = (sbyte) 'b';
				board[ 2].color = true;
				board[ 2].pos.X = 2;
				board[ 2].pos.Y = 0;
				board[ 2].visible = true;
				board[ 2].pieceMovNr = 0;
				board[ 3].type = (sbyte) 'q';
				board[ 3].color = true;
				board[ 3].pos.X = 3;
				board[ 3].pos.Y = 0;
				board[ 3].visible = true;
				board[ 3].pieceMovNr = 0;
				board[ 4].type = (sbyte) 'K';
				board[ 4].color = true;
				board[ 4].pos.X = 4;
				board[ 4].pos.Y = 0;
				board[ 4].visible = true;
				board[ 4].pieceMovNr = 0;
				board[ 5].type = (sbyte) 'b';
				board[ 5].color = true;
				board[ 5].pos.X = 5;
				board[ 5].pos.Y = 0;
				board[ 5].visible = true;
				board[ 5].pieceMovNr = 0;
				board[ 6].type = (sbyte) 'k';
				board[ 6].color = true;
				board[ 6].pos.X = 6;
				board[ 6].pos.Y = 0;
				board[ 6].visible = true;
				board[ 6].pieceMovNr = 0;
				board[ 7].type = (sbyte) 'r';
				board[ 7].color = true;
				board[ 7].pos.X = 7;
				board[ 7].pos.Y = 0;
				board[ 7].visible = true;
				board[ 7].pieceMovNr = 0;
				for(int i=8;i<16;i++) {
					board[ i].type = (sbyte) 'p';
					board[ i].color = true;
					board[ i].pos.X = i-8;
					board[ i].pos.Y = 1;
					board[ i].visible = true;
					board[ i].pieceMovNr = 0;
				}
				board[16].type = (sbyte) 'r';
				board[16].color = false;
				board[16].pos.X = 0;
				board[16].pos.Y = 7;
				board[16].visible = true;
				board[16].pieceMovNr = 0;
				board[17].type = (sbyte) 'k';
				board[17].color = false;
				board[17].pos.X = 1;
				board[17].pos.Y = 7;
				board[17].visible = true;
				board[17].pieceMovNr = 0;
				board[18].type = (sbyte) 'b';
				board[18].color = false;
				board[18].pos.X = 2;
				board[18].pos.Y = 7;
				board[18].visible = true;
				board[18].pieceMovNr = 0;
				board[19].type = (sbyte) 'q';
				board[19].color = false;
				board[19].pos.X = 3;
				board[19].pos.Y = 7;
				board[19].visible = true;
				board[19].pieceMovNr = 0;
				board[20].type = (sbyte) 'K';
				board[20].color = false;
				board[20].pos.X = 4;
				board[20].pos.Y = 7;
				board[20].visible = true;
				board[20].pieceMovNr = 0;
				board[21].type = (sbyte) 'b';
				board[21].color = false;
				board[21].pos.X = 5;
				board[21].pos.Y = 7;
				board[21].visible = true;
				board[21].pieceMovNr = 0;
				board[22].type = (sbyte) 'k';
				board[22].color = false;
				board[22].pos.X = 6;
				board[22].pos.Y = 7;
				board[22].visible = true;
				board[22].pieceMovNr = 0;
				board[23].type = (sbyte) 'r';
				board[23].color = false;
				board[23].pos.X = 7;
				board[23].pos.Y = 7;
				board[23].visible = true;
				board[23].pieceMovNr = 0;
				for(int i=24;i<32;i++) {
					board[ i].type = (sbyte) 'p';
					board[ i].color = false;
					board[ i].pos.X = i-24;
					board[ i].pos.Y = 6;
					board[ i].visible = true;
					board[ i].pieceMovNr = 0;
				}
			}
			/// <summary>
			/// Clears all 64 squares first, because afterwards only occupied squares are written.
			/// </summary>
			void InitSqBoard() {
				for(int x=0; x<8; x++)
					for(int y=0; y<8; y++) {
						sqBoard[x,y].visible = false;
					}
				for(int i=0; i<32; i++) {
					int x = (int) board[i].pos.X;
					int y = (int) board[i].pos.Y;
					sqBoard[x,y].visible = true;
					sqBoard[x,y].type = board[i].type;
					sqBoard[x,y].pieceNr = i;
					sqBoard[x,y].color = board[i].color;
				}
			}
		}

		/// <summary>
		/// Drag state between mouse events: sP is the square pressed, dP is the grab offset inside
		/// that square in square units, and pieceNrMDown is the held piece number, or -1 when none
		/// is held.
		/// </summary>
		struct PieceMove {
			public Point sP;
			public PointF dP;
			public int pieceNrMDown;
			public int pieceNrMUp;
			public PieceMove() {
				pieceNrMDown = -1;
				pieceNrMUp = -1;
				sP.X = 0;
				sP.Y = 0;
				dP.X = 0.0f;
				dP.Y = 0.0f;
			}
		}
		private Form1.BoardAndPieces bP;
		/// <summary>
		/// Boxed BoardAndPieces copies, where index n holds the position after n moves; entry 0 is
		/// the start position.
		/// </summary>
		private ArrayList currentGame;
		public int testint;

		/// <summary>
		/// Side of one square in pixels, set by Paint. The mouse handlers convert pixels to squares
		/// with it, so they depend on a paint having run.
		/// </summary>
		float width = 0;
		PieceMove pM;

		public struct PointPair {
			public Point from;
			public Point to;
			public PointPair() {
				from.X = 0;
				from.Y = 0;
				to.X = 0;
				to.Y = 0;
			}
		}
		/// <summary>
		/// Everything MakeMove needs to perform a move and UnMakeMove needs to undo it.
		/// pawnTransformTo is -1 for no promotion, or 0-3 for queen, rook, bishop and knight.
		/// </summary>
		public struct BoardChanges {
			public PointPair pM;
			public int pNr;
			public bool enPassantRestore;
			public Point enPassantRestorePoint;
			public bool restoreCapturedEnPassant;
			public int capturedPNr;
			public bool restoreCapturedPiece;
			public bool restoreTurnKingInCheck;
			public int pawnTransformTo;
		}
		private System.Windows.Forms.MenuItem startOfGame;
		private System.Windows.Forms.MenuItem previousMove;
		private System.Windows.Forms.MenuItem nextMove;
		private System.Windows.Forms.MenuItem endOfGame;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Records the start position as currentGame entry 0 and sizes the picture box once before
		/// the form is shown.
		/// </summary>
		public Form1() {
			InitializeComponent();
			bP = new BoardAndPieces();
			currentGame = new ArrayList();
			AddBoardToGame(ref bP);
			pM = new PieceMove();
			Form1_Resize(this, EventArgs.Empty);
			// lay the board out again once the form has scaled its controls to the font, before it is shown
			this.Load += new System.EventHandler(this.Form1_Resize);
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuFlipBoardItem = new System.Windows.Forms.MenuItem();
			this.startOfGame = new System.Windows.Forms.MenuItem();
			this.previousMove = new System.Windows.Forms.MenuItem();
			this.nextMove = new System.Windows.Forms.MenuItem();
			this.endOfGame = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(10, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(200, 200);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1,
				this.menuItem2,
				this.startOfGame,
				this.previousMove,
				this.nextMove,
				this.endOfGame});
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "File";
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuFlipBoardItem});
			this.menuItem2.Text = "&View";
			this.menuFlipBoardItem.Index = 0;
			this.menuFlipBoardItem.Text = "Flip Board   Ctrl+F";
			this.menuFlipBoardItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.menuFlipBoardItem.ShowShortcut = false;
			this.menuFlipBoardItem.Click += new System.EventHandler(this.menuFlipBoardItem_Click);
			this.startOfGame.Index = 2;
			this.startOfGame.Text = "|<";
			this.startOfGame.Click += new System.EventHandler(this.startOfGame_Click);
			this.previousMove.Index = 3;
			this.previousMove.Text = "<<";
			this.previousMove.Click += new System.EventHandler(this.previousMove_Click);
			this.nextMove.Index = 4;
			this.nextMove.Text = ">>";
			this.nextMove.Click += new System.EventHandler(this.nextMove_Click);
			this.endOfGame.Index = 5;
			this.endOfGame.Text = ">|";
			this.endOfGame.Click += new System.EventHandler(this.endOfGame_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.SaddleBrown;
			this.ClientSize = new System.Drawing.Size(560, 422);
			this.Controls.Add(this.pictureBox1);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Form1";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Graphics g = null;
			Brush brush;
			Brush brushOdd = null;
			Brush brushEven = null;
			float boardsize;

			g = e.Graphics;

			pictureBox1.BackColor = System.Drawing.Color.Maroon;
			brushEven=Brushes.Peru;
			brushOdd=Brushes.Wheat;
			// Leaves a margin of 2*dC on each side for the labels. For example, picBox1Size 402
			// and dC 10 give a boardsize of 362 and squares of 45.25 pixels.
			boardsize = Draw.picBox1Size-4*Draw.dC;
			// A form too small for the margins draws nothing, and width keeps its previous value.
			if( boardsize <= 0 ) return;
			width = boardsize/8;
			float x,y;
			for(int i=0;i<8;i++) 
				for(int j=0;j<8;j++) {
					// Squares whose file+rank is odd are Wheat, so (0,0) is Peru. Flipping leaves
					// the pattern unchanged, because 7-i+7-j has the same parity as i+j.
					if(Odd(i+j)) brush=brushOdd; else brush=brushEven;
					x = i*width+2*Draw.dC;
					// Rank 0 is drawn at the bottom: y counts up from the lower edge.
					y = Draw.picBox1Size-j*width-2*Draw.dC-width;
					g.FillRectangle(brush, x, y, width, width);
				}
			PaintNAL(g,width);
			for(int i=0;i<32;i++)
				if(bP.board[i].visible) DrawPiece(g, i);
		}
		// paints the names of the files (a-h) and the numbers of the ranks (1-8) in the margin around the squares
		void PaintNAL(Graphics g, float width) {
			Font font = new Font(FontFamily.GenericSansSerif, Draw.dC);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			for(int i=0;i<8;i++) {
				int n = i;
				// When flipped, column i is labelled file 7-i and row i is labelled rank 8-i,
				// matching the mirroring in the mouse handlers.
				if(Draw.dispBoard.flipped) n = 7-i;
				// c is the centre of column i in pixels; measured from the bottom, the same value
				// is the centre of row i, used for the rank numbers.
				float c = 2*Draw.dC+i*width+width/2;
				g.DrawString(((char)('a'+n)).ToString(), font, Brushes.Wheat, c, Draw.picBox1Size-Draw.dC, format);
				g.DrawString((n+1).ToString(), font, Brushes.Wheat, Draw.dC, Draw.picBox1Size-c, format);
			}
		}
		/// <summary>
		/// Chooses the DrawRoutines method by type letter and passes the possibly fractional
		/// position, so a dragged piece is drawn between squares.
		/// </summary>
		void DrawPiece(Graphics pg, int i0) {
			if(bP.board[i0].visible) {
				switch(bP.board[i0].type) {
					case (sbyte)'K' :
						Draw.DrawKing(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
					case (sbyte)'q' :
						Draw.DrawQueen(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
					case (sbyte)'r' :
						Draw.DrawRook(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
					case (sbyte)'b' :
						Draw.DrawBishop(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
					case (sbyte)'k' :
						Draw.DrawKnight(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
					case (sbyte)'p' :
						Draw.DrawPawn(pg, width, bP.board[i0].pos.X, bP.board[i0].pos.Y, bP.board[i0].color);
						break;
				}
			}
		}

		/// <summary>
		/// Makes the picture box a square sized to the smaller client dimension minus 2*dC. For
		/// example, a 560x422 client gives 402, and because the form is wider than tall the box is
		/// centred at Left 79.
		/// </summary>
		private void Form1_Resize(object sender, System.EventArgs e) {
			int width,height;
			width = this.ClientSize.Width;
			height = this.ClientSize.Height;
			Draw.dC = 10.0f; // distance in pixels between form-edge and picturebox-edge
			if(width<height) Draw.picBox1Size = width;
			else Draw.picBox1Size = height;
			Draw.picBox1Size = Draw.picBox1Size-2*Draw.dC;
			if(width>height) 
				pictureBox1.Left = (int) ((width-Draw.picBox1Size)/2+0.5);
			else 
				pictureBox1.Left = (int) (Draw.dC + 0.5);
			pictureBox1.Width = (int)(Draw.picBox1Size+0.5);
			pictureBox1.Height = (int)(Draw.picBox1Size+0.5);
			pictureBox1.Refresh();
		}

		bool Odd(int iV) {
			if(iV%2==1) return true;
			return false;
		}

		private void menuFlipBoardItem_Click(object sender, System.EventArgs e) {
			Draw.dispBoard.flipped = !Draw.dispBoard.flipped;
			this.Refresh();
		}

		private void startOfGame_Click(object sender, System.EventArgs e) {
			ShowGamePosition(0);
		}

		private void previousMove_Click(object sender, System.EventArgs e) {
			// Entry n of currentGame is the position after n moves, so bP.moveNr indexes it;
			// ShowGamePosition ignores steps past either end.
			ShowGamePosition(bP.moveNr-1);
		}

		private void nextMove_Click(object sender, System.EventArgs e) {
			ShowGamePosition(bP.moveNr+1);
		}

		private void endOfGame_Click(object sender, System.EventArgs e) {
			ShowGamePosition(currentGame.Count-1);
		}

		// copies the position after moveNr moves of currentGame into bP, so that the stored game keeps its own arrays
		void ShowGamePosition(int moveNr) {
			if(moveNr<0 || moveNr>=currentGame.Count) return;
			BoardAndPieces tB = (BoardAndPieces) currentGame[moveNr];
			BoardAndPieces.op_Assign(ref bP, ref tB);
			this.Refresh();
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// a press while a piece is held (a second button) puts that piece back on its square first
			if(pM.pieceNrMDown >= 0) {
				bP.board[pM.pieceNrMDown].pos = pM.sP;
				this.Refresh();
			}
			// Pixel to square: e.X 100 with dC 10 and width 42.5 gives (100-20)/42.5 = 1.88, so
			// file 1 with grab offset 0.88. Y is measured from the bottom edge, as in Paint.
			pM.sP.X = (int)Math.Floor((e.X-2*Draw.dC)/width);
			pM.sP.Y = (int)Math.Floor((Draw.picBox1Size-e.Y-2*Draw.dC)/width);
			pM.dP.X = (e.X-2*Draw.dC)/width-pM.sP.X;
			pM.dP.Y = (Draw.picBox1Size-e.Y-2*Draw.dC)/width-pM.sP.Y;
			if(Draw.dispBoard.flipped) {
				pM.sP.X = 7-pM.sP.X;
				pM.sP.Y = 7-pM.sP.Y;
			}
			// Cleared before the bounds test, so a press off the board or on an empty square holds
			// no piece.
			pM.pieceNrMDown = -1;
			if(pM.sP.X<0 || pM.sP.X>7 || pM.sP.Y<0 || pM.sP.Y>7) return;
			if(bP.sqBoard[pM.sP.X,pM.sP.Y].visible) {
				pM.pieceNrMDown = bP.sqBoard[pM.sP.X,pM.sP.Y].pieceNr;
			}
		}

		/// <summary>
		/// Keeps the grab offset, so the piece does not jump under the cursor.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(pM.pieceNrMDown < 0) return;
			bP.board[pM.pieceNrMDown].pos.X = (e.X-2*Draw.dC)/width-pM.dP.X;
			bP.board[pM.pieceNrMDown].pos.Y = (Draw.picBox1Size-e.Y-2*Draw.dC)/width-pM.dP.Y;
			if(Draw.dispBoard.flipped) {
				bP.board[pM.pieceNrMDown].pos.X = 7-bP.board[pM.pieceNrMDown].pos.X;
				bP.board[pM.pieceNrMDown].pos.Y = 7-bP.board[pM.pieceNrMDown].pos.Y;
			}
			this.Refresh();
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(pM.pieceNrMDown < 0) return;
			int pNr = pM.pieceNrMDown;
			pM.pieceNrMDown = -1;
			Point to = new Point((int)Math.Floor((e.X-2*Draw.dC)/width), (int)Math.Floor((Draw.picBox1Size-e.Y-2*Draw.dC)/width));
			if(Draw.dispBoard.flipped) {
				to.X = 7-to.X;
				to.Y = 7-to.Y;
			}
			Point from = pM.sP;
			// The piece goes back to its start square before moves are generated, because
			// generation reads positions as whole squares. If no legal move matches, the piece
			// stays there.
			bP.board[pNr].pos.X = from.X;
			bP.board[pNr].pos.Y = from.Y;
			ArrayList legalChanges = new ArrayList();
			GenerateLegalMoves(ref bP, new ArrayList(), legalChanges);
			foreach(BoardChanges legalChange in legalChanges) {
				// A move is matched by piece number and destination. For a promotion the first
				// match, transformTo 0, is taken, so the pawn becomes a queen.
				if(legalChange.pNr!=pNr || legalChange.pM.to!=to) continue;
				BoardChanges bC = legalChange;
				if(bP.board[pNr].type=='K' && Math.Abs(to.X-from.X)==2) {
					// castling: the rook goes to the square the king passes, before MakeMove looks whether the other king is in check
					int xRook = to.X>from.X ? 7 : 0;
					int rNr = bP.sqBoard[xRook,to.Y].pieceNr;
					// Example: a king going from file 4 to file 6 moves the rook from file 7 to
					// file 5; a king going to file 2 moves the rook from file 0 to file 3.
					bP.sqBoard[(from.X+to.X)/2,to.Y] = bP.sqBoard[xRook,to.Y];
					bP.sqBoard[xRook,to.Y].visible = false;
					bP.board[rNr].pos.X = (from.X+to.X)/2;
					bP.board[rNr].pieceMovNr++;
				}
				MakeMove(ref bP, ref bC);
				// MakeMove clears the en passant state, so a double step can only be marked after
				// it.
				if(bP.board[pNr].type=='p' && Math.Abs(to.Y-from.Y)==2) {
					bP.enPassant = true;
					bP.enPasP = to;
				}
				// Saves a copy as entry moveNr and drops any later positions left over from
				// stepping back.
				AddBoardToGame(ref bP);
				break;
			}
			this.Refresh();
		}
		/// <summary>
		/// Adds to bChanges one record per legal move of the side to move in seedB. seedB is only
		/// read; each candidate is played and undone on the scratch copy lB. The single
		/// boardChanges record is reused for every try, and adding it to the ArrayList boxes a
		/// copy.
		/// </summary>
		void GenerateLegalMoves(ref BoardAndPieces seedB, ArrayList tLM, ArrayList bChanges) {
			int i;
			BoardAndPieces lB = new BoardAndPieces();
			BoardAndPieces.op_Assign(ref lB, ref seedB);
			BoardChanges boardChanges = new BoardChanges();
			for(i=0;i<32;i++) {
				switch(seedB.board[i].type) {
					case (sbyte)'K':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GenerateKingMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
					case (sbyte)'q':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GenerateQueenMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
					case (sbyte)'r':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GenerateRookMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
					case (sbyte)'b':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GenerateBishopMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
					case (sbyte)'k':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GenerateKnightMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
					case (sbyte)'p':
						if(seedB.turn==seedB.board[i].color && seedB.board[i].visible) GeneratePawnMoves(i, ref seedB, ref lB, tLM, ref boardChanges, bChanges);
						break;
				}
			}
		}

		void GenerateQueenMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			GenerateBishopMoves(pNr,ref sB,ref lB,t,ref bC,bCh);
			GenerateRookMoves(pNr,ref sB,ref lB,t,ref bC,bCh);
		}

		/// <summary>
		/// Rook and bishop steps slide and knight steps are single jumps; the king uses the rook
		/// and bishop tables with one step each.
		/// </summary>
		static readonly int[] rookX = {1,-1,0,0}, rookY = {0,0,1,-1};
		static readonly int[] bishopX = {1,1,-1,-1}, bishopY = {1,-1,1,-1};
		static readonly int[] knightX = {1,2,2,1,-1,-2,-2,-1}, knightY = {2,1,-1,-2,-2,-1,1,2};

		void GenerateRookMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			GenerateDirectionMoves(pNr,rookX,rookY,true,ref sB,ref lB,t,ref bC,bCh);
		}

		void GenerateBishopMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			GenerateDirectionMoves(pNr,bishopX,bishopY,true,ref sB,ref lB,t,ref bC,bCh);
		}

		void GenerateKnightMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			GenerateDirectionMoves(pNr,knightX,knightY,false,ref sB,ref lB,t,ref bC,bCh);
		}

		void GenerateKingMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			GenerateDirectionMoves(pNr,rookX,rookY,false,ref sB,ref lB,t,ref bC,bCh);
			GenerateDirectionMoves(pNr,bishopX,bishopY,false,ref sB,ref lB,t,ref bC,bCh);
			// Castling is tried only while the king's pieceMovNr is 0.
			if(sB.board[pNr].pieceMovNr!=0) return;
			bool color = sB.board[pNr].color;
			int x = (int) sB.board[pNr].pos.X;
			int y = (int) sB.board[pNr].pos.Y;
			// castling: rook pNr-4 on the a-file, rook pNr+3 on the h-file
			for(int r=0;r<2;r++) {
				// r=0 gives rook pNr-4 with dir -1, and r=1 gives rook pNr+3 with dir +1; for king
				// 4 these are rooks 0 and 7.
				int rNr = pNr-4+7*r;
				int dir = 2*r-1;
				bool free = sB.board[rNr].visible && sB.board[rNr].pieceMovNr==0;
				// Checks every square between king and rook: files 5 and 6 towards file 7, or
				// files 3, 2 and 1 towards file 0.
				for(int x0=x+dir;x0!=7*r;x0+=dir)
					if(sB.sqBoard[x0,y].visible) free = false;
				// The king may not start on or pass an attacked square. AddMoveIfLegal checks the
				// destination and moves only the king; the rook is moved in pictureBox1_MouseUp.
				if(free && !IsSquareAttacked(ref sB, x, y, color) && !IsSquareAttacked(ref sB, x+dir, y, color))
					AddMoveIfLegal(pNr,x+2*dir,y,ref sB,ref lB,t,ref bC,bCh);
			}
		}

		void GeneratePawnMoves(int pNr,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			bool color = sB.board[pNr].color;
			int x = (int) sB.board[pNr].pos.X;
			int y = (int) sB.board[pNr].pos.Y;
			// The true side moves up the ranks. y+dir stays on the board because MakeMove promotes
			// a pawn that reaches its last rank.
			int dir = color ? 1 : -1;
			if(!sB.sqBoard[x,y+dir].visible) {
				AddMoveIfLegal(pNr,x,y+dir,ref sB,ref lB,t,ref bC,bCh);
				// The double step needs the starting rank, 1 or 6, and both squares ahead to be
				// empty; the outer test already covers the first square.
				if(y==(color ? 1 : 6) && !sB.sqBoard[x,y+2*dir].visible) AddMoveIfLegal(pNr,x,y+2*dir,ref sB,ref lB,t,ref bC,bCh);
			}
			for(int x0=x-1;x0<=x+1;x0+=2) {
				if(x0<0 || x0>7) continue;
				if(sB.sqBoard[x0,y+dir].visible && sB.sqBoard[x0,y+dir].color!=color) AddMoveIfLegal(pNr,x0,y+dir,ref sB,ref lB,t,ref bC,bCh);
				// en passant: the pawn at enPasP stands beside this one
				if(sB.enPassant && sB.enPasP.X==x0 && sB.enPasP.Y==y) AddMoveIfLegal(pNr,x0,y+dir,ref sB,ref lB,t,ref bC,bCh);
			}
		}

		// steps from the square of piece pNr in each direction (dX[d],dY[d]), on and on when slide, until the edge or a piece
		void GenerateDirectionMoves(int pNr,int[] dX,int[] dY,bool slide,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			// Example: a rook on (0,0) with its own piece on (1,0) gets nothing to the right. An
			// enemy piece there is added as a capture and then ends that direction.
			for(int d=0;d<dX.Length;d++) {
				int x = (int) sB.board[pNr].pos.X;
				int y = (int) sB.board[pNr].pos.Y;
				while(true) {
					x += dX[d];
					y += dY[d];
					if(x<0 || x>7 || y<0 || y>7) break;
					if(sB.sqBoard[x,y].visible && sB.sqBoard[x,y].color==sB.board[pNr].color) break;
					AddMoveIfLegal(pNr,x,y,ref sB,ref lB,t,ref bC,bCh);
					if(sB.sqBoard[x,y].visible || !slide) break;
				}
			}
		}

		// makes the move of piece pNr to (x,y) on lB and keeps it when it leaves the mover's own king not attacked;
		// a pawn reaching the last rank gives one move for each piece it can become
		void AddMoveIfLegal(int pNr,int x,int y,ref BoardAndPieces sB, ref BoardAndPieces lB, ArrayList t,ref BoardChanges bC,ArrayList bCh) {
			bool color = sB.board[pNr].color;
			bool promotion = sB.board[pNr].type=='p' && y==(color ? 7 : 0);
			// Runs once, with -1, for an ordinary move, or four times, with 0 to 3, for a
			// promotion.
			for(int transformTo = promotion ? 0 : -1; transformTo <= (promotion ? 3 : -1); transformTo++) {
				bC.pNr = pNr;
				bC.pM.from = new Point((int) sB.board[pNr].pos.X, (int) sB.board[pNr].pos.Y);
				bC.pM.to = new Point(x, y);
				bC.pawnTransformTo = transformTo;
				// Each try is undone below, so lB equals sB again before the next one. UnMakeMove
				// also clears the capture flags in bC, which MakeMove sets only when it captures.
				MakeMove(ref lB, ref bC);
				// The king's square is read after the move, so a king move is tested on its
				// destination.
				int kNr = color ? 4 : 20;
				if(!IsSquareAttacked(ref lB, (int) lB.board[kNr].pos.X, (int) lB.board[kNr].pos.Y, color)) {
					AddChangesToLegalChanges(ref bC, bCh);
					AddBoardToLegalMoves(ref lB, t);
				}
				UnMakeMove(ref lB, ref bC);
			}
		}

		/// <summary>
		/// Reads only the square array. It tests, in turn, pawns, diagonal sliders, straight
		/// sliders, the enemy king and knights of the colour opposite to attackedColor.
		/// </summary>
		bool IsSquareAttacked(ref BoardAndPieces lB, int xK, int yK, bool attackedColor) {
			int x=0,y=0,t;
			bool horizontal;
			int yPawn=0;
			// Enemy pawns capture towards the attacked side, so they stand one row ahead of it:
			// row yK+1 for the true side, row yK-1 for the false side.
			if(attackedColor) yPawn = yK+1; else yPawn = yK-1;
			// test if square is attacked by an enemy pawn. We only have to test the two squares in front of us
			if(((attackedColor)&&(yPawn<=6))||((!attackedColor)&&(yPawn>=1))) {
		    		x = xK-1;
				if(x>=0) if(lB.sqBoard[x,yPawn].type=='p' && lB.sqBoard[x,yPawn].visible && (lB.sqBoard[x,yPawn].color!=attackedColor)) return true;
				x = xK+1;
				if(x<=7) if(lB.sqBoard[x,yPawn].type=='p' && lB.sqBoard[x,yPawn].visible && (lB.sqBoard[x,yPawn].color!=attackedColor)) return true;
			}

			for(x=-1;x<=1; x+=2) {
				for(y=-1;y<=1;y+=2) {
					int n=0;
					while(true) {
						n++;
						int x0 = xK+x*n;
						int y0 = yK+y*n;
						if(x0<0 || x0>7 || y0<0 || y0>7) break;
						// The first occupied square on a diagonal decides: an own piece, or any
						// enemy piece other than a bishop or queen, blocks the line.
						if(lB.sqBoard[x0,y0].visible==true) {
							if(lB.sqBoard[x0,y0].color==attackedColor) break;
							if(lB.sqBoard[x0,y0].type=='b' || lB.sqBoard[x0,y0].type=='q') return true;
							break;
						}
					}
				}
			}
			for(x=0;x<2;x++) {
				if(x==0) horizontal=true; else horizontal=false;
				for(t=-1;t<=1;t+=2) {
					int n=0;
					while(true) {
						n++;
						if(horizontal) {
							int x0 = xK+t*n;
							if(x0<0 || x0>7) break;
							if(lB.sqBoard[x0,yK].visible) {
								if(lB.sqBoard[x0,yK].color==attackedColor) break;
								if(lB.sqBoard[x0,yK].type=='r' || lB.sqBoard[x0,yK].type=='q') return true;
								break;
							}
						}
						else {
							int y0 = yK+t*n;
							if(y0<0 || y0>7) break;
							if(lB.sqBoard[xK,y0].visible) {
								if(lB.sqBoard[xK,y0].color==attackedColor) break;
								if(lB.sqBoard[xK,y0].type=='r' || lB.sqBoard[xK,y0].type=='q') return true;
								break;
							}
						}
					}
				}
			}
			for(x=0;x<2;x++) {
				if(x==0) horizontal=true; else horizontal=false;
				for(t=-1;t<=1;t+=2) {
					// Columns xK±1 (x 0), row yK (x 1, t -1) and column xK (x 1, t 1) together
					// cover the eight neighbouring squares and the tested square itself.
					for(int n=-1; n<=1;n++) {
						int x0, y0;
						if(x==0) {x0=xK+t; y0=yK+n;}
						else if(t==-1) {x0=xK+n; y0=yK;}
						else {x0=xK; y0=yK+n;}
						if(x0<0 || x0>7 || y0<0 || y0>7) continue;
						if(lB.sqBoard[x0,y0].visible && lB.sqBoard[x0,y0].color!=attackedColor && lB.sqBoard[x0,y0].type=='K') return true;
					}
				}
			}
			for(x=0;x<2;x++) {
				if(x==0) horizontal=true; else horizontal=false;
				for(t=-1;t<=1;t+=2) {
					// Horizontal gives (xK±2, yK±1); otherwise (xK±1, yK±2): the eight knight
					// jumps.
					for(int n=-2; n<=2;n+=4) {
						int x0, y0;
						if(horizontal) {x0=xK+n; y0=yK+t;}
						else {x0=xK+t; y0=yK+n;}
						if(x0<0 || x0>7 || y0<0 || y0>7) continue;
						if(lB.sqBoard[x0,y0].visible && lB.sqBoard[x0,y0].color!=attackedColor && lB.sqBoard[x0,y0].type=='k') return true;
					}
				}
			}
			return false;
		}
		#region Implement doing a move
		/// <summary>
		/// bC must have pNr, from, to and pawnTransformTo set. MakeMove fills in the undo fields,
		/// and the same bC must later go to UnMakeMove.
		/// </summary>
		void MakeMove(ref BoardAndPieces tB, ref BoardChanges bC) {
			int x,y;
			int fx = bC.pM.from.X;
			int fy = bC.pM.from.Y;
			int tx = bC.pM.to.X;
			int ty = bC.pM.to.Y;
			// Captured Piece
			if(tB.sqBoard[tx,ty].visible) {
				bC.restoreCapturedPiece = true;
				bC.capturedPNr = tB.sqBoard[tx,ty].pieceNr;
				tB.board[bC.capturedPNr].visible = false;
			}
			bC.restoreCapturedEnPassant = false;
			// Special Case En Passant
			if(tB.enPassant && tB.enPasP.X==tx && tB.enPasP.Y==fy && tB.sqBoard[fx,fy].type=='p') {
				bC.restoreCapturedEnPassant = true;
				bC.capturedPNr = tB.sqBoard[tx,fy].pieceNr;
				tB.board[bC.capturedPNr].visible = false;
				tB.sqBoard[tx,fy].visible = false;
			}
			// The en passant chance lasts one move, so the old state is saved for undo and then
			// cleared.
			bC.enPassantRestore = tB.enPassant;
			tB.enPassant = false;
			bC.enPassantRestorePoint = tB.enPasP;
			// Move Piece
			tB.sqBoard[tx,ty] = tB.sqBoard[fx,fy];
			tB.sqBoard[fx,fy].visible = false;
			tB.board[bC.pNr].pos.X = tx;
			tB.board[bC.pNr].pos.Y = ty;
			tB.board[bC.pNr].pieceMovNr = tB.board[bC.pNr].pieceMovNr+1;
			if(bC.pawnTransformTo>=0) {
				if(bC.pawnTransformTo==0) { tB.sqBoard[tx,ty].type = (sbyte) 'q'; tB.board[bC.pNr].type = (sbyte) 'q'; }
				if(bC.pawnTransformTo==1) { tB.sqBoard[tx,ty].type = (sbyte) 'r'; tB.board[bC.pNr].type = (sbyte) 'r'; }
				if(bC.pawnTransformTo==2) { tB.sqBoard[tx,ty].type = (sbyte) 'b'; tB.board[bC.pNr].type = (sbyte) 'b'; }
				if(bC.pawnTransformTo==3) { tB.sqBoard[tx,ty].type = (sbyte) 'k'; tB.board[bC.pNr].type = (sbyte) 'k'; }
			}
			tB.turn = !tB.turn;
			tB.moveNr++;
			bC.restoreTurnKingInCheck = tB.turnKingInCheck;
			// check if in check for next tB.turn
			if(tB.turn) {
				x = (int) tB.board[4].pos.X;
				y = (int) tB.board[4].pos.Y;
			}
			else {
				x = (int) tB.board[20].pos.X;
				y = (int) tB.board[20].pos.Y;
			}
			if(IsSquareAttacked(ref tB, x, y, tB.turn)) tB.turnKingInCheck = true;
			else tB.turnKingInCheck = false;
		}
		void UnMakeMove(ref BoardAndPieces tB,ref BoardChanges bC) {
			tB.enPassant = bC.enPassantRestore;
			tB.enPasP = bC.enPassantRestorePoint;
			int fx = bC.pM.from.X;
			int fy = bC.pM.from.Y;
			int tx = bC.pM.to.X;
			int ty = bC.pM.to.Y;
			// Move Piece back and set some new squares
			tB.sqBoard[fx,fy].visible = true;
			tB.sqBoard[tx,ty].visible = false;
			tB.board[bC.pNr].pos.X = fx;
			tB.board[bC.pNr].pos.Y = fy;
			tB.board[bC.pNr].pieceMovNr = tB.board[bC.pNr].pieceMovNr-1;
			// Captured piece
			if(bC.restoreCapturedPiece) {
				tB.board[bC.capturedPNr].visible = true;
				tB.sqBoard[tx,ty].color = tB.board[bC.capturedPNr].color;
				tB.sqBoard[tx,ty].type = tB.board[bC.capturedPNr].type;
				tB.sqBoard[tx,ty].pieceNr = bC.capturedPNr;
				tB.sqBoard[tx,ty].visible = true;
				bC.restoreCapturedPiece = false;
			}
			// restore En Passant
			if(bC.restoreCapturedEnPassant) {
				tB.board[bC.capturedPNr].visible = true;
				tB.sqBoard[tx,fy].visible = true;
				bC.restoreCapturedEnPassant = false;
			}
			if(bC.pawnTransformTo>=0 && bC.pawnTransformTo<=3) {
				tB.sqBoard[fx,fy].type = (sbyte) 'p';
				tB.board[bC.pNr].type = (sbyte) 'p';
			}
			tB.turnKingInCheck = bC.restoreTurnKingInCheck;
			tB.turn = !tB.turn;
			tB.moveNr--;
		}
		// End of implement doing a move
		#endregion

		void AddBoardToGame(ref BoardAndPieces tB) {
			BoardAndPieces tCp = new BoardAndPieces();
			BoardAndPieces.op_Assign(ref tCp, ref tB);
			// first remove moves that were added but not yet done
			if(currentGame.Count>tCp.moveNr) currentGame.RemoveRange(tCp.moveNr,currentGame.Count-tCp.moveNr);
			currentGame.Add(tCp);
		}
		/// <summary>
		/// Stores a copy only when speedTest is set; otherwise the list stays empty.
		/// </summary>
		void AddBoardToLegalMoves(ref BoardAndPieces tB, ArrayList aL) {
			if(speedTest) {
				BoardAndPieces tCp = new BoardAndPieces();
				BoardAndPieces.op_Assign(ref tCp, ref tB);
				aL.Add(tCp);
			}
		}
		void AddChangesToLegalChanges(ref BoardChanges bC, ArrayList boardCh) {
			boardCh.Add(bC);
		}

		/// <summary>
		/// Every visible piece must find an occupied square of the same colour and type, and the
		/// numbers of visible pieces and occupied squares must match. Returns false at the first
		/// mismatch.
		/// </summary>
		bool TestCurrentBoardAndPieces(BoardAndPieces tBoard) {
			int i = 0;
			int nP1 = 0;
			int nP2 = 0;
			for(i=0;i<32;i++) {
				int x = (int) tBoard.board[i].pos.X;
				int y = (int) tBoard.board[i].pos.Y;
				if(tBoard.board[i].visible) {
					nP1++;
					if(tBoard.sqBoard[x,y].visible) {
						if(tBoard.board[i].color!=tBoard.sqBoard[x,y].color) return false;
						if(tBoard.board[i].type!=tBoard.sqBoard[x,y].type) return false;
					}
					else return false;
				}
			}
			for(int x=0;x<8;x++)
				for(int y=0;y<8;y++)
					if(tBoard.sqBoard[x,y].visible) nP2++;

			if(nP1!=nP2) return false;
			return true;
		}
	}
}
