/*
 * Draws the six chess piece types onto a GDI+ Graphics surface, one board square per call. Each
 * Draw method lists a shape's vertices as fractions of a unit square whose Y runs from 0 at the
 * top edge to 1 at the bottom. Where the shape is symmetrical, it mirrors the left half about X =
 * 0.5. It then maps every vertex to pixels with one shared formula built from width, the square
 * indices and the fields dC and picBox1Size. Every call reads the public fields dispBoard.flipped,
 * dC and picBox1Size, so they must be set before drawing. Each method fills a body polygon and
 * usually outlines it in black; all but the pawn then add detail strokes whose colour depends on
 * the w flag.
 */
using System.Drawing;

/// <summary>
/// The class keeps no state between calls other than its three public fields. Every Draw method
/// allocates its own point arrays and pens, so the methods can be called in any order and any
/// number of times on one Graphics.
/// </summary>
public class DrawRoutines
{
    /// <summary>
    /// Read by every vertex transform: 2 * dC is added to each pixel X and subtracted from each
    /// pixel Y, so the whole board moves right and up by twice this value. With dC = 5, every piece
    /// lands 10 pixels right of, and 10 pixels above, where a zero value would put it.
    /// </summary>
    public float dC;
    /// <summary>
    /// Only its flipped member is read here. Because dB is a struct, the flag has to be changed
    /// through this field itself, not through a copy of it.
    /// </summary>
    public dB dispBoard;
    /// <summary>
    /// Pixel Y that the board is measured up from. Row y has its bottom edge at picBox1Size - 2 *
    /// dC - y * width and its top edge one width higher, since screen Y grows downward.
    /// </summary>
    public float picBox1Size;

    /// <summary>
    /// Value type holding the display orientation that every Draw method reads.
    /// </summary>
    public struct dB
    {
        /// <summary>
        /// When true, each Draw method replaces (x, y) with (7 - x, 7 - y) before placing vertices,
        /// which turns the 8 by 8 board half a turn; for example, square (2, 3) is drawn where (5,
        /// 4) would be.
        /// </summary>
        public bool flipped;
    }
    private void DrawingRoutines()
    {
    }
    /// <summary>
    /// Draws one pawn as a single closed polygon. width is the side of a square in pixels and also
    /// sets the pen thickness; x counts squares from the left and y counts squares up from the
    /// bottom, both before any flip. w selects a white fill with a black outline, while false gives
    /// a plain black fill.
    /// </summary>
    public void DrawPawn(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Brush brush;
        Pen pen1;
        Brush brush1;
        Brush brush2;
        // The outline has 33 vertices: 16 written out for the left half, one apex on the centre
        // line, and 16 produced by mirroring.
        size = 33;
        pointArray = new PointF[size];
        // Line thickness scales with the square: a 50 pixel square gives a 1 pixel pen, a 100
        // pixel square a 2 pixel pen.
        pen1 = new Pen(Color.Black, width / 50.0f);
        brush1 = Brushes.White;
        brush2 = Brushes.Black;
        // The two colours differ only in this brush and in whether the outline is drawn at the
        // end.
        if (w)
        {
            brush = brush1;
        }
        else
        {
            brush = brush2;
        }
        // The flip has to happen before the transform loop, the only place x and y are used.
        // Reassigning the parameters here affects nothing outside this call, because floats are
        // passed by value.
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        // Left half of the outline, traced from the base at Y 0.9 upward to the top at Y 0.171. X
        // stays below 0.5, so the mirrored half never crosses it. The values are fractions of the
        // square, not pixels.
        pointArray[0].X = 0.227f;
        pointArray[0].Y = 0.9f;
        pointArray[1].X = 0.227f;
        pointArray[1].Y = 0.754f;
        pointArray[2].X = 0.268f;
        pointArray[2].Y = 0.688f;
        pointArray[3].X = 0.345f;
        pointArray[3].Y = 0.628f;
        pointArray[4].X = 0.434f;
        pointArray[4].Y = 0.598f;
        pointArray[5].X = 0.385f;
        pointArray[5].Y = 0.568f;
        pointArray[6].X = 0.345f;
        pointArray[6].Y = 0.522f;
        pointArray[7].X = 0.332f;
        pointArray[7].Y = 0.466f;
        pointArray[8].X = 0.359f;
        pointArray[8].Y = 0.390f;
        pointArray[9].X = 0.400f;
        pointArray[9].Y = 0.357f;
        pointArray[10].X = 0.461f;
        pointArray[10].Y = 0.331f;
        pointArray[11].X = 0.438f;
        pointArray[11].Y = 0.308f;
        pointArray[12].X = 0.423f;
        pointArray[12].Y = 0.286f;
        pointArray[13].X = 0.413f;
        pointArray[13].Y = 0.250f;
        pointArray[14].X = 0.429f;
        pointArray[14].Y = 0.207f;
        pointArray[15].X = 0.455f;
        pointArray[15].Y = 0.182f;
        // Point 16 sits exactly on X = 0.5, so it is the one vertex with no mirrored partner and
        // becomes the apex shared by both halves.
        pointArray[16].X = 0.500f;
        pointArray[16].Y = 0.171f;
        // Index 17 copies point 15 and index 32 copies point 0, so the mirrored half runs back
        // down the right side from the apex to the base. The closing edge then joins point 32 to
        // point 0 straight across the base. The loop reads only indices 0 to 15, which are already
        // set when it runs.
        for (index = 17; index < size; index++)
        {
            //new coordinates are symmetrical relative to OY
            pointArray[index].X = 1.0f - pointArray[32 - index].X;
            pointArray[index].Y = pointArray[32 - index].Y;
        }
        // Converts every vertex from square fractions to pixels in place. With width 50, x 2, y 3,
        // dC 5 and picBox1Size 440, the vertex (0.5, 0.9) becomes X = 25 + 100 + 10 = 135 and Y =
        // -5 - 150 + 440 - 10 = 275. That lies inside the square spanning X 110 to 160 and Y 230
        // to 280.
        for (index = 0; index < size; index++)
        {
            // x * width selects the column; the fraction times width places the vertex inside it.
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            // The -1 shifts the fraction so that fraction 1 lands on the square's bottom edge and
            // fraction 0 one width above it. Subtracting y * width moves each higher row up the
            // screen.
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // Tension 0 makes the closed curve a straight-edged polygon through the listed vertices,
        // so the fractions above are corners, not control points of a rounded shape. The fill
        // comes before the outline; filling afterwards would paint over the inner half of the
        // outline's stroke.
        gr.FillClosedCurve(brush, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
        // Only a white pawn gets a black outline; the black pawn is a black fill with no separate
        // edge line.
        if (w)
        {
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Winding);
        }
    }
    /// <summary>
    /// Draws one knight. Its outline is not symmetrical, so all 56 vertices are listed and none are
    /// mirrored. After the body is filled and outlined in black, the w branch draws detail strokes:
    /// black on a white knight, or white and two grey tones on a black knight.
    /// </summary>
    public void DrawKnight(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Pen pen1 = null;
        Pen pen3 = null;
        Brush brush1;
        Pen pen2;
        Pen pen4 = null;
        Brush brush2 = null;
        size = 56;
        pointArray = new PointF[size];
        // pen1 outlines both colours and draws the white knight's details. pen3, pen2 and pen4 are
        // used only in the black branch. All four pens share the width / 50 thickness.
        pen1 = new Pen(Color.Black, width / 50.0f);
        pen3 = new Pen(Color.White, width / 50.0f);
        pen4 = new Pen(Color.Silver, width / 50.0f);
        pen2 = new Pen(Color.Gainsboro, width / 50.0f);
        brush1 = Brushes.White;
        brush2 = Brushes.Black;
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        // The path starts at the left end of the base (0.348, 0.917) and ends at the right end
        // (0.887, 0.917), so the implied closing edge is the flat base line at Y 0.917.
        pointArray[0].X = 0.348f;
        pointArray[0].Y = 0.917f;
        pointArray[1].X = 0.348f;
        pointArray[1].Y = 0.838f;
        pointArray[2].X = 0.373f;
        pointArray[2].Y = 0.788f;
        pointArray[3].X = 0.398f;
        pointArray[3].Y = 0.761f;
        pointArray[4].X = 0.426f;
        pointArray[4].Y = 0.743f;
        pointArray[5].X = 0.463f;
        pointArray[5].Y = 0.712f;
        pointArray[6].X = 0.504f;
        pointArray[6].Y = 0.644f;
        pointArray[7].X = 0.526f;
        pointArray[7].Y = 0.557f;
        // Points 7 and 8 repeat the same coordinates, as do 19 and 20, 38 to 40, 41 to 43, and 46
        // and 47. With tension 0, a repeat only adds a zero-length edge, so the polygon has the
        // same shape as with one copy. Several of these repeated vertices are where detail strokes
        // drawn later begin.
        pointArray[8].X = 0.526f;
        pointArray[8].Y = 0.557f;
        pointArray[9].X = 0.523f;
        pointArray[9].Y = 0.493f;
        pointArray[10].X = 0.5f;
        pointArray[10].Y = 0.543f;
        pointArray[11].X = 0.478f;
        pointArray[11].Y = 0.567f;
        pointArray[12].X = 0.398f;
        pointArray[12].Y = 0.607f;
        pointArray[13].X = 0.36f;
        pointArray[13].Y = 0.636f;
        pointArray[14].X = 0.299f;
        pointArray[14].Y = 0.709f;
        pointArray[15].X = 0.263f;
        pointArray[15].Y = 0.742f;
        pointArray[16].X = 0.241f;
        pointArray[16].Y = 0.745f;
        pointArray[17].X = 0.225f;
        pointArray[17].Y = 0.758f;
        pointArray[18].X = 0.214f;
        pointArray[18].Y = 0.753f;
        pointArray[19].X = 0.210f;
        pointArray[19].Y = 0.741f;
        pointArray[20].X = 0.210f;
        pointArray[20].Y = 0.741f;
        pointArray[21].X = 0.205f;
        pointArray[21].Y = 0.746f;
        pointArray[22].X = 0.168f;
        pointArray[22].Y = 0.742f;
        pointArray[23].X = 0.136f;
        pointArray[23].Y = 0.717f;
        pointArray[24].X = 0.106f;
        pointArray[24].Y = 0.678f;
        pointArray[25].X = 0.096f;
        pointArray[25].Y = 0.635f;
        pointArray[26].X = 0.112f;
        pointArray[26].Y = 0.579f;
        pointArray[27].X = 0.148f;
        pointArray[27].Y = 0.516f;
        pointArray[28].X = 0.197f;
        pointArray[28].Y = 0.450f;
        pointArray[29].X = 0.214f;
        pointArray[29].Y = 0.417f;
        pointArray[30].X = 0.215f;
        pointArray[30].Y = 0.361f;
        pointArray[31].X = 0.224f;
        pointArray[31].Y = 0.368f;
        pointArray[32].X = 0.227f;
        pointArray[32].Y = 0.321f;
        pointArray[33].X = 0.254f;
        pointArray[33].Y = 0.278f;
        pointArray[34].X = 0.273f;
        pointArray[34].Y = 0.247f;
        pointArray[35].X = 0.268f;
        pointArray[35].Y = 0.151f;
        pointArray[36].X = 0.280f;
        pointArray[36].Y = 0.137f;
        pointArray[37].X = 0.326f;
        pointArray[37].Y = 0.175f;
        pointArray[38].X = 0.366f;
        pointArray[38].Y = 0.229f;
        pointArray[39].X = 0.366f;
        pointArray[39].Y = 0.229f;
        pointArray[40].X = 0.366f;
        pointArray[40].Y = 0.229f;
        pointArray[41].X = 0.409f;
        pointArray[41].Y = 0.226f;
        pointArray[42].X = 0.409f;
        pointArray[42].Y = 0.226f;
        pointArray[43].X = 0.409f;
        pointArray[43].Y = 0.226f;
        pointArray[44].X = 0.419f;
        pointArray[44].Y = 0.182f;
        pointArray[45].X = 0.454f;
        pointArray[45].Y = 0.127f;
        pointArray[46].X = 0.498f;
        pointArray[46].Y = 0.227f;
        pointArray[47].X = 0.498f;
        pointArray[47].Y = 0.227f;
        pointArray[48].X = 0.505f;
        pointArray[48].Y = 0.228f;
        pointArray[49].X = 0.611f;
        pointArray[49].Y = 0.247f;
        pointArray[50].X = 0.696f;
        pointArray[50].Y = 0.293f;
        pointArray[51].X = 0.765f;
        pointArray[51].Y = 0.361f;
        pointArray[52].X = 0.822f;
        pointArray[52].Y = 0.469f;
        pointArray[53].X = 0.844f;
        pointArray[53].Y = 0.540f;
        pointArray[54].X = 0.885f;
        pointArray[54].Y = 0.799f;
        pointArray[55].X = 0.887f;
        pointArray[55].Y = 0.917f;
        // Same fraction-to-pixel mapping as in DrawPawn, applied in place to all 56 vertices.
        for (index = 0; index < size; index++)
        {

            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // Both colours share one outline shape; only the brush differs. The black outline that
        // follows is drawn for either colour.
        if (w)
        {
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
        }
        else
        {
            gr.FillClosedCurve(brush2, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
        }
        gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        // White knight: detail strokes are drawn in black with pen1, and a small four-point shape
        // is filled black.
        if (w)
        {
            // Starts at (0.526, 0.557), the repeated outline vertex 7 and 8, and runs upward
            // through three points.
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.526f;
            pointArray[0].Y = 0.557f;
            pointArray[1].X = 0.531f;
            pointArray[1].Y = 0.484f;
            pointArray[2].X = 0.535f;
            pointArray[2].Y = 0.429f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // DrawCurve with tension 0 draws an open polyline, so unlike the closed calls no edge
            // joins the last point back to the first.
            gr.DrawCurve(pen1, pointArray, 0);
            // Each two-point array draws one straight segment. This one starts at (0.210, 0.741),
            // the repeated outline vertex 19 and 20.
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.210f;
            pointArray[0].Y = 0.741f;
            pointArray[1].X = 0.244f;
            pointArray[1].Y = 0.672f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // The two-element array is reused: both entries get new fractions before the transform
            // loop runs again. Leaving either one unassigned would push an already converted pixel
            // value through the mapping a second time and place it far off the square. This
            // segment starts at outline vertex 38 (0.366, 0.229).
            pointArray[0].X = 0.366f;
            pointArray[0].Y = 0.229f;
            pointArray[1].X = 0.319f;
            pointArray[1].Y = 0.266f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Starts at outline vertex 41 (0.409, 0.226), one of the triple-repeated points.
            pointArray[0].X = 0.409f;
            pointArray[0].Y = 0.226f;
            pointArray[1].X = 0.415f;
            pointArray[1].Y = 0.272f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Starts at outline vertex 46 (0.498, 0.227).
            pointArray[0].X = 0.498f;
            pointArray[0].Y = 0.227f;
            pointArray[1].X = 0.490f;
            pointArray[1].Y = 0.284f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Three-point open stroke at the same fractions as the matching stroke in the black
            // branch, so both colours show it in the same place.
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.265f;
            pointArray[0].Y = 0.410f;
            pointArray[1].X = 0.294f;
            pointArray[1].Y = 0.366f;
            pointArray[2].X = 0.337f;
            pointArray[2].Y = 0.344f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Four vertices enclosing a small area, filled rather than stroked.
            size = 4;
            pointArray = new PointF[size];
            pointArray[0].X = 0.317f;
            pointArray[0].Y = 0.416f;
            pointArray[1].X = 0.298f;
            pointArray[1].Y = 0.387f;
            pointArray[2].X = 0.311f;
            pointArray[2].Y = 0.358f;
            pointArray[3].X = 0.329f;
            pointArray[3].Y = 0.384f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // This overload omits the tension argument, so the library's default nonzero tension
            // applies instead of 0. The four vertices are therefore joined by a rounded curve
            // rather than straight edges.
            gr.FillClosedCurve(brush2, pointArray, System.Drawing.Drawing2D.FillMode.Alternate);
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.140f;
            pointArray[0].Y = 0.661f;
            pointArray[1].X = 0.185f;
            pointArray[1].Y = 0.594f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Last detail of the white knight: a black segment from (0.140, 0.661) to (0.185,
            // 0.594).
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            // Black knight: the details use pen3 and brush1, both white, so they show against the
            // black body; the last two strokes use grey pens. Most fractions here differ slightly
            // from the white branch, so changing one branch's details does not carry over to the
            // other.
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.544f;
            pointArray[0].Y = 0.514f;
            pointArray[1].X = 0.558f;
            pointArray[1].Y = 0.475f;
            pointArray[2].X = 0.563f;
            pointArray[2].Y = 0.426f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Counterpart of the white knight's first three-point stroke, shifted right: it starts
            // at (0.544, 0.514) instead of on the outline vertex.
            gr.DrawCurve(pen3, pointArray, 0);
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.213f;
            pointArray[0].Y = 0.733f;
            pointArray[1].X = 0.242f;
            pointArray[1].Y = 0.676f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Same two-element reuse rule as in the white branch: both entries are reassigned
            // before the array is converted again.
            gr.DrawCurve(pen3, pointArray, 0);
            pointArray[0].X = 0.147f;
            pointArray[0].Y = 0.647f;
            pointArray[1].X = 0.175f;
            pointArray[1].Y = 0.601f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.265f;
            pointArray[0].Y = 0.410f;
            pointArray[1].X = 0.294f;
            pointArray[1].Y = 0.366f;
            pointArray[2].X = 0.337f;
            pointArray[2].Y = 0.344f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Same fractions as the white branch's three-point stroke, drawn in white here.
            gr.DrawCurve(pen3, pointArray, 0);
            size = 4;
            pointArray = new PointF[size];
            pointArray[0].X = 0.317f;
            pointArray[0].Y = 0.416f;
            pointArray[1].X = 0.298f;
            pointArray[1].Y = 0.387f;
            pointArray[2].X = 0.311f;
            pointArray[2].Y = 0.358f;
            pointArray[3].X = 0.329f;
            pointArray[3].Y = 0.384f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // The same four vertices as the white knight's filled shape, filled white with the
            // default-tension overload, so it is rounded too.
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate);
            size = 2;
            pointArray = new PointF[size];
            // This stroke and the three after it have no counterpart in the white branch.
            pointArray[0].X = 0.307f;
            pointArray[0].Y = 0.283f;
            pointArray[1].X = 0.385f;
            pointArray[1].Y = 0.252f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            // This stroke and the next two form one chain: each ends where the next starts, at
            // (0.681, 0.334) and then (0.806, 0.587). Together they read as one line whose colour
            // steps from white to Gainsboro to Silver as it runs down the right side.
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.52f;
            pointArray[0].Y = 0.254f;
            pointArray[1].X = 0.601f;
            pointArray[1].Y = 0.274f;
            pointArray[2].X = 0.681f;
            pointArray[2].Y = 0.334f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.681f;
            pointArray[0].Y = 0.334f;
            pointArray[1].X = 0.758f;
            pointArray[1].Y = 0.448f;
            pointArray[2].X = 0.806f;
            pointArray[2].Y = 0.587f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // pen2 is Gainsboro, the middle tone of the chain.
            gr.DrawCurve(pen2, pointArray, 0);
            size = 3;
            pointArray = new PointF[size];
            pointArray[0].X = 0.806f;
            pointArray[0].Y = 0.587f;
            pointArray[1].X = 0.832f;
            pointArray[1].Y = 0.739f;
            pointArray[2].X = 0.84f;
            pointArray[2].Y = 0.884f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // pen4 is Silver, the last tone of the chain. The chain ends at (0.84, 0.884), just
            // above the base line at Y 0.917.
            gr.DrawCurve(pen4, pointArray, 0);
        }
    }
    /// <summary>
    /// Draws one rook. Unlike the other pieces, the two colours use different outlines, 24 vertices
    /// for white and 26 for black, each mirrored from its left half. Horizontal bands follow: black
    /// on the white rook and white on the black one.
    /// </summary>
    public void DrawRook(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Brush brush = null;
        Pen pen2;
        Pen pen1;
        // The 24-vertex array is used only by the white branch; the black branch allocates its own
        // 26-vertex array.
        size = 24;
        pointArray = new PointF[size];
        pen1 = new Pen(Color.Black, width / 50.0f);
        pen2 = new Pen(Color.White, width / 50.0f);
        brush = Brushes.White;
        Brush brush1 = Brushes.Black;
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        if (w)
        {
            // Left half of the white outline, from the base at Y 0.907 up to the top edge at
            // 0.159. Vertices 8 to 11 step between Y 0.159 and 0.238, giving the notched top.
            // Vertex 11 at X 0.44 and its mirror at 0.56 bound the middle notch.
            pointArray[0].X = 0.187f;
            pointArray[0].Y = 0.907f;
            pointArray[1].X = 0.187f;
            pointArray[1].Y = 0.837f;
            pointArray[2].X = 0.253f;
            pointArray[2].Y = 0.837f;
            pointArray[3].X = 0.253f;
            pointArray[3].Y = 0.746f;
            pointArray[4].X = 0.320f;
            pointArray[4].Y = 0.679f;
            pointArray[5].X = 0.320f;
            pointArray[5].Y = 0.386f;
            pointArray[6].X = 0.253f;
            pointArray[6].Y = 0.317f;
            pointArray[7].X = 0.253f;
            pointArray[7].Y = 0.159f;
            pointArray[8].X = 0.348f;
            pointArray[8].Y = 0.159f;
            pointArray[9].X = 0.348f;
            pointArray[9].Y = 0.238f;
            pointArray[10].X = 0.44f;
            pointArray[10].Y = 0.238f;
            pointArray[11].X = 0.440f;
            pointArray[11].Y = 0.159f;
            // Index 12 copies vertex 11 and index 23 copies vertex 0, so the right half is traced
            // top to bottom and the closing edge runs along the base.
            for (index = 12; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[23 - index].X;
                pointArray[index].Y = pointArray[23 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Straight-edged white polygon with a black outline, both at tension 0.
            gr.FillClosedCurve(brush, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
            // Each band is two points at one height, the second mirrored to 1 - X, so it draws a
            // horizontal segment from X to 1 - X. Every band in this branch joins a left outline
            // corner to its mirror: this one starts at vertex 2 (0.253, 0.837), and the following
            // bands start at vertices 3, 4, 5 and 6.
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.253f;
            pointArray[0].Y = 0.837f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Same array reused; both points are reassigned, so no pixel value is converted twice.
            // Height 0.746 matches outline vertex 3.
            pointArray[0].X = 0.253f;
            pointArray[0].Y = 0.746f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Height 0.679 matches outline vertex 4, where the outline steps in from 0.253 to
            // 0.32.
            pointArray[0].X = 0.32f;
            pointArray[0].Y = 0.679f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Height 0.386 matches outline vertex 5, where the straight middle section ends.
            pointArray[0].X = 0.32f;
            pointArray[0].Y = 0.386f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Height 0.317 matches outline vertex 6, the lowest edge of the top block.
            pointArray[0].X = 0.253f;
            pointArray[0].Y = 0.317f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            // Black outline with 13 left-half vertices. The extra vertex 10 at (0.372, 0.24) adds
            // a slanted edge inside the notch, where the white outline has a single corner. Its
            // other corners also sit at slightly different fractions from the white outline's.
            size = 26;
            pointArray = new PointF[size];
            pointArray[0].X = 0.191f;
            pointArray[0].Y = 0.9f;
            pointArray[1].X = 0.191f;
            pointArray[1].Y = 0.828f;
            pointArray[2].X = 0.252f;
            pointArray[2].Y = 0.828f;
            pointArray[3].X = 0.257f;
            pointArray[3].Y = 0.737f;
            pointArray[4].X = 0.323f;
            pointArray[4].Y = 0.670f;
            pointArray[5].X = 0.323f;
            pointArray[5].Y = 0.394f;
            pointArray[6].X = 0.244f;
            pointArray[6].Y = 0.321f;
            pointArray[7].X = 0.244f;
            pointArray[7].Y = 0.163f;
            pointArray[8].X = 0.341f;
            pointArray[8].Y = 0.163f;
            pointArray[9].X = 0.341f;
            pointArray[9].Y = 0.213f;
            pointArray[10].X = 0.372f;
            pointArray[10].Y = 0.24f;
            pointArray[11].X = 0.445f;
            pointArray[11].Y = 0.24f;
            pointArray[12].X = 0.445f;
            pointArray[12].Y = 0.163f;
            // Index 13 copies vertex 12 and index 25 copies vertex 0. With 13 given vertices the
            // mapping is 25 - index, not 23 - index as in the white branch.
            for (index = 13; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[25 - index].X;
                pointArray[index].Y = pointArray[25 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // Fill and outline are both black, so the shape's inner detail comes from the white
            // bands drawn next.
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
            // White bands over the black body. Unlike the white rook's bands, these do not end on
            // outline corners: they start at X 0.285, 0.353 or 0.295, inside the outline at their
            // height, so each band stays within the body.
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.285f;
            pointArray[0].Y = 0.806f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // pen2 is white here, unlike DrawKnight, where pen2 is a grey.
            gr.DrawCurve(pen2, pointArray, 0);
            pointArray[0].X = 0.285f;
            pointArray[0].Y = 0.747f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen2, pointArray, 0);
            pointArray[0].X = 0.353f;
            pointArray[0].Y = 0.659f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen2, pointArray, 0);
            pointArray[0].X = 0.353f;
            pointArray[0].Y = 0.405f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen2, pointArray, 0);
            pointArray[0].X = 0.295f;
            pointArray[0].Y = 0.320f;
            pointArray[1].X = 1.0f - pointArray[0].X;
            pointArray[1].Y = pointArray[0].Y;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen2, pointArray, 0);
        }
    }
    /// <summary>
    /// Draws one bishop. A single 90-vertex outline serves both colours. Two crossing strokes
    /// change colour with w; a six-point stroke, two bands and a short top stroke are always black;
    /// a black bishop gets extra white strokes beside them.
    /// </summary>
    public void DrawBishop(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Pen pen1 = null;
        Pen pen3 = null;
        Brush brush;
        Brush brush1 = null;
        // 45 vertices are written for the left half and 45 come from mirroring.
        size = 90;
        pointArray = new PointF[size];
        pen1 = new Pen(Color.Black, width / 50.0f);
        // pen3 is white and a little thicker than pen1: a 50 pixel square gives 1.25 pixels
        // instead of 1.
        pen3 = new Pen(Color.White, width / 40.0f);
        brush1 = Brushes.White;
        brush = Brushes.Black;
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        // Vertex 0 lies on the centre line at (0.5, 0.751). Vertices 0 to 20 trace the lower part
        // down to the bottom-left corner at (0.153, 0.915) and back up. Vertex 21 (0.419, 0.745)
        // starts the body, and vertex 44 ends just left of the top centre.
        pointArray[0].X = 0.500f;
        pointArray[0].Y = 0.751f;
        pointArray[1].X = 0.500f;
        pointArray[1].Y = 0.828f;
        pointArray[2].X = 0.487f;
        pointArray[2].Y = 0.855f;
        pointArray[3].X = 0.463f;
        pointArray[3].Y = 0.876f;
        pointArray[4].X = 0.433f;
        pointArray[4].Y = 0.891f;
        pointArray[5].X = 0.398f;
        pointArray[5].Y = 0.894f;
        pointArray[6].X = 0.351f;
        pointArray[6].Y = 0.892f;
        pointArray[7].X = 0.296f;
        pointArray[7].Y = 0.873f;
        pointArray[8].X = 0.257f;
        pointArray[8].Y = 0.866f;
        pointArray[9].X = 0.218f;
        pointArray[9].Y = 0.873f;
        pointArray[10].X = 0.185f;
        pointArray[10].Y = 0.890f;
        pointArray[11].X = 0.153f;
        pointArray[11].Y = 0.915f;
        pointArray[12].X = 0.104f;
        pointArray[12].Y = 0.818f;
        pointArray[13].X = 0.135f;
        pointArray[13].Y = 0.792f;
        pointArray[14].X = 0.186f;
        pointArray[14].Y = 0.771f;
        pointArray[15].X = 0.219f;
        pointArray[15].Y = 0.769f;
        pointArray[16].X = 0.262f;
        pointArray[16].Y = 0.774f;
        pointArray[17].X = 0.312f;
        pointArray[17].Y = 0.790f;
        pointArray[18].X = 0.360f;
        pointArray[18].Y = 0.799f;
        pointArray[19].X = 0.381f;
        pointArray[19].Y = 0.795f;
        pointArray[20].X = 0.407f;
        pointArray[20].Y = 0.781f;
        pointArray[21].X = 0.419f;
        pointArray[21].Y = 0.745f;
        pointArray[22].X = 0.378f;
        pointArray[22].Y = 0.734f;
        pointArray[23].X = 0.347f;
        pointArray[23].Y = 0.723f;
        pointArray[24].X = 0.338f;
        pointArray[24].Y = 0.699f;
        pointArray[25].X = 0.338f;
        pointArray[25].Y = 0.676f;
        pointArray[26].X = 0.356f;
        pointArray[26].Y = 0.640f;
        pointArray[27].X = 0.376f;
        pointArray[27].Y = 0.620f;
        pointArray[28].X = 0.355f;
        pointArray[28].Y = 0.584f;
        pointArray[29].X = 0.326f;
        pointArray[29].Y = 0.557f;
        pointArray[30].X = 0.300f;
        pointArray[30].Y = 0.512f;
        pointArray[31].X = 0.290f;
        pointArray[31].Y = 0.471f;
        pointArray[32].X = 0.291f;
        pointArray[32].Y = 0.422f;
        pointArray[33].X = 0.305f;
        pointArray[33].Y = 0.386f;
        pointArray[34].X = 0.335f;
        pointArray[34].Y = 0.348f;
        pointArray[35].X = 0.391f;
        pointArray[35].Y = 0.311f;
        pointArray[36].X = 0.443f;
        pointArray[36].Y = 0.280f;
        pointArray[37].X = 0.468f;
        pointArray[37].Y = 0.261f;
        pointArray[38].X = 0.478f;
        pointArray[38].Y = 0.243f;
        pointArray[39].X = 0.458f;
        pointArray[39].Y = 0.226f;
        pointArray[40].X = 0.444f;
        pointArray[40].Y = 0.202f;
        pointArray[41].X = 0.443f;
        pointArray[41].Y = 0.167f;
        pointArray[42].X = 0.456f;
        pointArray[42].Y = 0.148f;
        pointArray[43].X = 0.472f;
        pointArray[43].Y = 0.134f;
        pointArray[44].X = 0.484f;
        pointArray[44].Y = 0.128f;
        // Index 45 copies vertex 44 and index 89 copies vertex 0. Since vertex 0 already has X
        // 0.5, its mirror is the same point, so the outline closes with a zero-length edge at
        // (0.5, 0.751).
        for (index = 45; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[89 - index].X;
            pointArray[index].Y = pointArray[89 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // Both branches outline with the black pen1; only the fill brush changes.
        if (w)
        {
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        else
        {
            gr.FillClosedCurve(brush, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        // Two strokes forming a cross: a vertical one at X 0.5 from Y 0.359 to 0.504, and a
        // horizontal one at Y 0.433 from X 0.427 to 0.572, meeting at (0.5, 0.433). They are black
        // on a white bishop, and white with the thicker pen3 on a black one.
        size = 2;
        pointArray = new PointF[size];
        pointArray[0].X = 0.5f; pointArray[0].Y = 0.359f;
        pointArray[1].X = 0.5f;
        pointArray[1].Y = 0.504f;
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        if (w)
        {
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            gr.DrawCurve(pen3, pointArray, 0);
        }
        // Both entries of the reused array are reassigned before conversion.
        pointArray[0].X = 0.427f;
        pointArray[0].Y = 0.433f;
        pointArray[1].X = 0.572f;
        pointArray[1].Y = 0.433f;
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        if (w)
        {
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            gr.DrawCurve(pen3, pointArray, 0);
        }
        // Six-point stroke mirrored with 5 - index: index 3 copies vertex 2 and index 5 copies
        // vertex 0. It runs from outline vertex 21 (0.419, 0.745) across to that vertex's mirror
        // at X 0.581, so it ends on the outline at both sides.
        size = 6;
        pointArray = new PointF[size];
        pointArray[0].X = 0.419f;
        pointArray[0].Y = 0.745f;
        pointArray[1].X = 0.459f;
        pointArray[1].Y = 0.748f;
        pointArray[2].X = 0.487f;
        pointArray[2].Y = 0.749f;
        for (index = 3; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[5 - index].X;
            pointArray[index].Y = pointArray[5 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // Drawn black for both colours. For the black bishop, the !w block below adds white
        // strokes at nearby fractions.
        gr.DrawCurve(pen1, pointArray, 0);
        // Eight-point band from X 0.339 to 0.661, mirrored with 7 - index so that index 4 copies
        // vertex 3. Its ends lie close to, not on, outline vertex 24 and its mirror.
        size = 8;
        pointArray = new PointF[size];
        pointArray[0].X = 0.339f;
        pointArray[0].Y = 0.704f;
        pointArray[1].X = 0.398f;
        pointArray[1].Y = 0.686f;
        pointArray[2].X = 0.444f;
        pointArray[2].Y = 0.678f;
        pointArray[3].X = 0.480f;
        pointArray[3].Y = 0.677f;
        for (index = 4; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[7 - index].X;
            pointArray[index].Y = pointArray[7 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        gr.DrawCurve(pen1, pointArray, 0);
        // Second band, from X 0.378 to 0.622, starting beside outline vertex 27 (0.376, 0.620).
        size = 8;
        pointArray = new PointF[size];
        pointArray[0].X = 0.378f;
        pointArray[0].Y = 0.619f;
        pointArray[1].X = 0.418f;
        pointArray[1].Y = 0.601f;
        pointArray[2].X = 0.450f;
        pointArray[2].Y = 0.593f;
        pointArray[3].X = 0.487f;
        pointArray[3].Y = 0.590f;
        for (index = 4; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[7 - index].X;
            pointArray[index].Y = pointArray[7 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        gr.DrawCurve(pen1, pointArray, 0);
        // Short stroke near the top, from (0.476, 0.244) to its mirror at X 0.524, mirrored with 3
        // - index. Its two middle points dip to Y 0.247.
        size = 4;
        pointArray = new PointF[size];
        pointArray[0].X = 0.476f;
        pointArray[0].Y = 0.244f;
        pointArray[1].X = 0.493f;
        pointArray[1].Y = 0.247f;
        for (index = 2; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[3 - index].X;
            pointArray[index].Y = pointArray[3 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        gr.DrawCurve(pen1, pointArray, 0);
        // Black bishop only: white strokes at fractions close to the black ones above. The first
        // two segments run from each side toward the centre and stop at X 0.485 and 0.515, leaving
        // a gap around X 0.5.
        if (!w)
        {
            size = 2;
            pointArray = new PointF[size];
            pointArray[0].X = 0.430f;
            pointArray[0].Y = 0.766f;
            pointArray[1].X = 0.485f;
            pointArray[1].Y = 0.770f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            pointArray[0].X = 0.570f;
            pointArray[0].Y = 0.766f;
            pointArray[1].X = 0.515f;
            pointArray[1].Y = 0.770f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            // White counterparts of the two black bands, each slightly inset from the black band's
            // ends, for example X 0.355 against 0.339.
            size = 8;
            pointArray = new PointF[size];
            pointArray[0].X = 0.355f;
            pointArray[0].Y = 0.696f;
            pointArray[1].X = 0.405f;
            pointArray[1].Y = 0.682f;
            pointArray[2].X = 0.452f;
            pointArray[2].Y = 0.677f;
            pointArray[3].X = 0.477f;
            pointArray[3].Y = 0.677f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            // Reuses the eight-element array: indices 0 to 3 are reassigned and the mirror loop
            // recomputes 4 to 7 from them, so every entry is fresh before conversion.
            pointArray[0].X = 0.392f;
            pointArray[0].Y = 0.625f;
            pointArray[1].X = 0.420f;
            pointArray[1].Y = 0.609f;
            pointArray[2].X = 0.449f;
            pointArray[2].Y = 0.601f;
            pointArray[3].X = 0.490f;
            pointArray[3].Y = 0.595f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
        }
    }
    /// <summary>
    /// Draws one queen. A single 82-vertex outline serves both colours. A white queen then gets
    /// four black bands; a black queen gets three white bands drawn with pen3, at fractions of
    /// their own.
    /// </summary>
    public void DrawQueen(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Pen pen1 = null;
        Pen pen3 = null;
        Brush brush;
        Brush brush1 = null;
        // 41 written vertices plus 41 mirrored ones.
        size = 82;
        pointArray = new PointF[size];
        pen1 = new Pen(Color.Black, width / 50.0f);
        pen3 = new Pen(Color.White, width / 40.0f);
        brush1 = Brushes.White;
        brush = Brushes.Black;
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        // The left-half path visits two places twice. It leaves vertex 7 (0.128, 0.335), goes
        // round vertices 8 to 15 and returns to the same spot as vertex 16, so a small ring hangs
        // off the outline at one vertex. Vertices 19 and 31 (0.295, 0.247) do the same around
        // vertices 20 to 30. With the Alternate fill, each ring's interior is filled along with
        // the body.
        pointArray[0].X = 0.471f;
        pointArray[0].Y = 0.93f;
        pointArray[1].X = 0.37f;
        pointArray[1].Y = 0.923f;
        pointArray[2].X = 0.298f;
        pointArray[2].Y = 0.912f;
        pointArray[3].X = 0.248f;
        pointArray[3].Y = 0.898f;
        pointArray[4].X = 0.232f;
        pointArray[4].Y = 0.881f;
        pointArray[5].X = 0.233f;
        pointArray[5].Y = 0.863f;
        pointArray[6].X = 0.271f;
        pointArray[6].Y = 0.791f;
        pointArray[7].X = 0.128f;
        pointArray[7].Y = 0.335f;
        pointArray[8].X = 0.09f;
        pointArray[8].Y = 0.325f;
        pointArray[9].X = 0.073f;
        pointArray[9].Y = 0.299f;
        pointArray[10].X = 0.071f;
        pointArray[10].Y = 0.276f;
        pointArray[11].X = 0.085f;
        pointArray[11].Y = 0.256f;
        pointArray[12].X = 0.113f;
        pointArray[12].Y = 0.244f;
        pointArray[13].X = 0.143f;
        pointArray[13].Y = 0.251f;
        pointArray[14].X = 0.162f;
        pointArray[14].Y = 0.275f;
        pointArray[15].X = 0.146f;
        pointArray[15].Y = 0.323f;
        pointArray[16].X = 0.128f;
        pointArray[16].Y = 0.335f;
        pointArray[17].X = 0.288f;
        pointArray[17].Y = 0.605f;
        pointArray[18].X = 0.294f;
        pointArray[18].Y = 0.598f;
        pointArray[19].X = 0.295f;
        pointArray[19].Y = 0.247f;
        pointArray[20].X = 0.268f;
        pointArray[20].Y = 0.236f;
        pointArray[21].X = 0.255f;
        pointArray[21].Y = 0.218f;
        pointArray[22].X = 0.249f;
        pointArray[22].Y = 0.199f;
        pointArray[23].X = 0.257f;
        pointArray[23].Y = 0.175f;
        pointArray[24].X = 0.274f;
        pointArray[24].Y = 0.159f;
        pointArray[25].X = 0.295f;
        pointArray[25].Y = 0.155f;
        pointArray[26].X = 0.324f;
        pointArray[26].Y = 0.162f;
        pointArray[27].X = 0.340f;
        pointArray[27].Y = 0.184f;
        pointArray[28].X = 0.340f;
        pointArray[28].Y = 0.222f;
        pointArray[29].X = 0.329f;
        pointArray[29].Y = 0.234f;
        pointArray[30].X = 0.314f;
        pointArray[30].Y = 0.245f;
        pointArray[31].X = 0.295f;
        pointArray[31].Y = 0.247f;
        // Vertices 32 to 40 run up toward the top centre, ending at (0.489, 0.130), just left of X
        // 0.5.
        pointArray[32].X = 0.419f;
        pointArray[32].Y = 0.587f;
        pointArray[33].X = 0.424f;
        pointArray[33].Y = 0.587f;
        pointArray[34].X = 0.498f;
        pointArray[34].Y = 0.223f;
        pointArray[35].X = 0.474f;
        pointArray[35].Y = 0.218f;
        pointArray[36].X = 0.456f;
        pointArray[36].Y = 0.200f;
        pointArray[37].X = 0.452f;
        pointArray[37].Y = 0.179f;
        pointArray[38].X = 0.458f;
        pointArray[38].Y = 0.155f;
        pointArray[39].X = 0.476f;
        pointArray[39].Y = 0.137f;
        pointArray[40].X = 0.489f;
        pointArray[40].Y = 0.130f;
        // Index 41 copies vertex 40 and index 81 copies vertex 0. Mirroring adds images of both
        // rings on the right side, and vertices 34 to 47 together wrap round the top centre.
        for (index = 41; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[81 - index].X;
            pointArray[index].Y = pointArray[81 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // The outline pen is black for both colours; only the fill brush follows w.
        if (w)
        {
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        else
        {
            gr.FillClosedCurve(brush, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        // White queen: four eight-point bands in black, each given by its left four points and
        // mirrored with 7 - index.
        if (w)
        {
            size = 8;
            pointArray = new PointF[size];
            // Lowest band, near the base, from X 0.234 to 0.766.
            pointArray[0].X = 0.234f;
            pointArray[0].Y = 0.869f;
            pointArray[1].X = 0.314f;
            pointArray[1].Y = 0.847f;
            pointArray[2].X = 0.392f;
            pointArray[2].Y = 0.836f;
            pointArray[3].X = 0.459f;
            pointArray[3].Y = 0.835f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Starts on outline vertex 6 (0.271, 0.791) and ends on its mirror, so this band meets
            // the outline at both ends. All four left entries are reassigned and the mirror loop
            // rewrites the rest, so no converted value is carried over.
            pointArray[0].X = 0.271f;
            pointArray[0].Y = 0.791f;
            pointArray[1].X = 0.325f;
            pointArray[1].Y = 0.765f;
            pointArray[2].X = 0.387f;
            pointArray[2].Y = 0.751f;
            pointArray[3].X = 0.455f;
            pointArray[3].Y = 0.743f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Third band, from X 0.245 to 0.755; it sits at about Y 0.725 at the sides and rises
            // to 0.672 near the centre.
            pointArray[0].X = 0.245f;
            pointArray[0].Y = 0.725f;
            pointArray[1].X = 0.285f;
            pointArray[1].Y = 0.696f;
            pointArray[2].X = 0.349f;
            pointArray[2].Y = 0.68f;
            pointArray[3].X = 0.467f;
            pointArray[3].Y = 0.672f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Highest band, spanning X 0.218 to 0.782, the widest of the four.
            pointArray[0].X = 0.218f;
            pointArray[0].Y = 0.650f;
            pointArray[1].X = 0.296f;
            pointArray[1].Y = 0.621f;
            pointArray[2].X = 0.421f;
            pointArray[2].Y = 0.607f;
            pointArray[3].X = 0.477f;
            pointArray[3].Y = 0.606f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            // Black queen: three white bands drawn with the thicker pen3, at fractions of their
            // own, so moving a white-queen band does not move the matching black-queen one. This
            // branch has no counterpart to the white queen's highest band.
            size = 8;
            pointArray = new PointF[size];
            pointArray[0].X = 0.264f;
            pointArray[0].Y = 0.867f;
            pointArray[1].X = 0.316f;
            pointArray[1].Y = 0.852f;
            pointArray[2].X = 0.393f;
            pointArray[2].Y = 0.844f;
            pointArray[3].X = 0.469f;
            pointArray[3].Y = 0.840f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            pointArray[0].X = 0.292f;
            pointArray[0].Y = 0.785f;
            pointArray[1].X = 0.340f;
            pointArray[1].Y = 0.767f;
            pointArray[2].X = 0.397f;
            pointArray[2].Y = 0.758f;
            pointArray[3].X = 0.469f;
            pointArray[3].Y = 0.755f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            pointArray[0].X = 0.268f;
            pointArray[0].Y = 0.715f;
            pointArray[1].X = 0.305f;
            pointArray[1].Y = 0.697f;
            pointArray[2].X = 0.363f;
            pointArray[2].Y = 0.685f;
            pointArray[3].X = 0.443f;
            pointArray[3].Y = 0.681f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
        }
    }
    /// <summary>
    /// Draws one king: a 72-vertex outline for both colours, then a cross on top in black for both.
    /// A white king then gets black inner lines; a black king gets white closed loops and bands.
    /// </summary>
    public void DrawKing(Graphics gr, float width, float x, float y, bool w)
    {
        PointF[] pointArray = null;
        int index;
        int size;
        Pen pen1 = null;
        PointF[] pointArray2;
        Pen pen3 = null;
        Brush brush;
        Brush brush1 = null;
        // 36 written vertices plus 36 mirrored ones.
        size = 72;
        pointArray = new PointF[size];
        pen1 = new Pen(Color.Black, width / 50.0f);
        pen3 = new Pen(Color.White, width / 40.0f);
        brush1 = Brushes.White;
        brush = Brushes.Black;
        if (dispBoard.flipped)
        {
            x = 7.0f - x;
            y = 7.0f - y;
        }
        // Left half: from the base at (0.471, 0.929) up round the left side to the centre line at
        // vertex 28 (0.500, 0.611). From there it climbs near the centre to vertex 35 (0.489,
        // 0.284), just below the cross.
        pointArray[0].X = 0.471f;
        pointArray[0].Y = 0.929f;
        pointArray[1].X = 0.373f;
        pointArray[1].Y = 0.923f;
        pointArray[2].X = 0.300f;
        pointArray[2].Y = 0.914f;
        pointArray[3].X = 0.252f;
        pointArray[3].Y = 0.901f;
        pointArray[4].X = 0.232f;
        pointArray[4].Y = 0.887f;
        pointArray[5].X = 0.233f;
        pointArray[5].Y = 0.842f;
        pointArray[6].X = 0.247f;
        pointArray[6].Y = 0.812f;
        pointArray[7].X = 0.264f;
        pointArray[7].Y = 0.789f;
        pointArray[8].X = 0.275f;
        pointArray[8].Y = 0.780f;
        pointArray[9].X = 0.263f;
        pointArray[9].Y = 0.757f;
        pointArray[10].X = 0.245f;
        pointArray[10].Y = 0.730f;
        pointArray[11].X = 0.170f;
        pointArray[11].Y = 0.656f;
        pointArray[12].X = 0.141f;
        pointArray[12].Y = 0.615f;
        pointArray[13].X = 0.118f;
        pointArray[13].Y = 0.566f;
        pointArray[14].X = 0.112f;
        pointArray[14].Y = 0.535f;
        pointArray[15].X = 0.112f;
        pointArray[15].Y = 0.519f;
        pointArray[16].X = 0.119f;
        pointArray[16].Y = 0.465f;
        pointArray[17].X = 0.137f;
        pointArray[17].Y = 0.432f;
        pointArray[18].X = 0.174f;
        pointArray[18].Y = 0.395f;
        pointArray[19].X = 0.224f;
        pointArray[19].Y = 0.375f;
        pointArray[20].X = 0.258f;
        pointArray[20].Y = 0.370f;
        pointArray[21].X = 0.310f;
        pointArray[21].Y = 0.381f;
        pointArray[22].X = 0.352f;
        pointArray[22].Y = 0.401f;
        pointArray[23].X = 0.401f;
        pointArray[23].Y = 0.434f;
        pointArray[24].X = 0.434f;
        pointArray[24].Y = 0.468f;
        pointArray[25].X = 0.468f;
        pointArray[25].Y = 0.521f;
        pointArray[26].X = 0.485f;
        pointArray[26].Y = 0.563f;
        pointArray[27].X = 0.497f;
        pointArray[27].Y = 0.611f;
        pointArray[28].X = 0.500f;
        pointArray[28].Y = 0.611f;
        pointArray[29].X = 0.492f;
        pointArray[29].Y = 0.576f;
        pointArray[30].X = 0.436f;
        pointArray[30].Y = 0.385f;
        pointArray[31].X = 0.436f;
        pointArray[31].Y = 0.350f;
        pointArray[32].X = 0.435f;
        pointArray[32].Y = 0.323f;
        pointArray[33].X = 0.449f;
        pointArray[33].Y = 0.305f;
        pointArray[34].X = 0.468f;
        pointArray[34].Y = 0.292f;
        pointArray[35].X = 0.489f;
        pointArray[35].Y = 0.284f;
        // Index 36 copies vertex 35 and index 71 copies vertex 0. Index 43 copies vertex 28, which
        // lies on X 0.5, so the outline touches (0.5, 0.611) twice: once coming from the left side
        // and once before going down the right.
        for (index = 36; index < size; index++)
        {
            pointArray[index].X = 1.0f - pointArray[71 - index].X;
            pointArray[index].Y = pointArray[71 - index].Y;
        }
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        // The fill follows w, while the outline is black in both branches.
        if (w)
        {
            gr.FillClosedCurve(brush1, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        else
        {
            gr.FillClosedCurve(brush, pointArray, System.Drawing.Drawing2D.FillMode.Alternate, 0);
            gr.DrawClosedCurve(pen1, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
        }
        // Cross above the body: a vertical stroke at X 0.5 from Y 0.127 to 0.282, ending just
        // above the outline's top at 0.284, and a horizontal stroke at Y 0.195 from X 0.448 to
        // 0.552. Both use the black pen1 for either colour.
        size = 2;
        pointArray = new PointF[size];

        pointArray[0].X = 0.5f;
        pointArray[0].Y = 0.127f;
        pointArray[1].X = 0.5f;
        pointArray[1].Y = 0.282f;
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        gr.DrawCurve(pen1, pointArray, 0);
        // Both entries of the reused array are reassigned, so no converted pixel value is
        // converted again.
        pointArray[0].X = 0.448f;
        pointArray[0].Y = 0.195f;
        pointArray[1].X = 0.552f;
        pointArray[1].Y = 0.195f;
        for (index = 0; index < size; index++)
        {
            pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
            pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
        }
        gr.DrawCurve(pen1, pointArray, 0);
        // White king: a short vertical line down from the point where the outline meets the centre
        // line, Y 0.611 to 0.673, then three black bands mirrored with 7 - index.
        if (w)
        {
            pointArray[0].X = 0.5f;
            pointArray[0].Y = 0.611f;
            pointArray[1].X = 0.5f;
            pointArray[1].Y = 0.673f;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Upper band, from X 0.238 to 0.762. Its middle segment at Y 0.673 passes through
            // (0.5, 0.673), the lower end of the vertical line just drawn.
            size = 8;
            pointArray = new PointF[size];
            pointArray[0].X = 0.238f;
            pointArray[0].Y = 0.722f;
            pointArray[1].X = 0.269f;
            pointArray[1].Y = 0.699f;
            pointArray[2].X = 0.292f;
            pointArray[2].Y = 0.690f;
            pointArray[3].X = 0.426f;
            pointArray[3].Y = 0.673f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Middle band, starting at (0.263, 0.792), close to outline vertex 7 (0.264, 0.789).
            pointArray[0].X = 0.263f;
            pointArray[0].Y = 0.792f;
            pointArray[1].X = 0.299f;
            pointArray[1].Y = 0.773f;
            pointArray[2].X = 0.365f;
            pointArray[2].Y = 0.760f;
            pointArray[3].X = 0.442f;
            pointArray[3].Y = 0.757f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
            // Lowest band, from X 0.230 to 0.770, near the base.
            pointArray[0].X = 0.230f;
            pointArray[0].Y = 0.872f;
            pointArray[1].X = 0.282f;
            pointArray[1].Y = 0.853f;
            pointArray[2].X = 0.361f;
            pointArray[2].Y = 0.842f;
            pointArray[3].X = 0.465f;
            pointArray[3].Y = 0.836f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen1, pointArray, 0);
        }
        else
        {
            // Black king: a ten-point closed loop in white round the centre, mirrored with 9 -
            // index, so index 5 copies vertex 4 and index 9 copies vertex 0. Vertex 0 is on X 0.5,
            // so the loop closes with a zero-length edge at (0.5, 0.515).
            size = 10;
            pointArray = new PointF[size];
            pointArray[0].X = 0.500f;
            pointArray[0].Y = 0.515f;
            pointArray[1].X = 0.460f;
            pointArray[1].Y = 0.388f;
            pointArray[2].X = 0.470f;
            pointArray[2].Y = 0.326f;
            pointArray[3].X = 0.479f;
            pointArray[3].Y = 0.318f;
            pointArray[4].X = 0.499f;
            pointArray[4].Y = 0.314f;
            for (index = 5; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[9 - index].X;
                pointArray[index].Y = pointArray[9 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            // DrawClosedCurve draws only the edge; nothing inside the loop is filled.
            gr.DrawClosedCurve(pen3, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
            // Nineteen-point closed loop inside the left lobe of the body; the right-side loop is
            // built from the same points by mirroring.
            size = 19;
            pointArray = new PointF[size];
            // pointArray2 keeps the fraction values, because the transform loop below overwrites
            // pointArray in place and the mirrored loop still needs the originals.
            pointArray2 = new PointF[size];
            pointArray[0].X = 0.467f;
            pointArray[0].Y = 0.667f;
            pointArray[1].X = 0.388f;
            pointArray[1].Y = 0.670f;
            pointArray[2].X = 0.332f;
            pointArray[2].Y = 0.676f;
            pointArray[3].X = 0.298f;
            pointArray[3].Y = 0.684f;
            pointArray[4].X = 0.255f;
            pointArray[4].Y = 0.706f;
            pointArray[5].X = 0.202f;
            pointArray[5].Y = 0.654f;
            pointArray[6].X = 0.161f;
            pointArray[6].Y = 0.598f;
            pointArray[7].X = 0.144f;
            pointArray[7].Y = 0.556f;
            pointArray[8].X = 0.140f;
            pointArray[8].Y = 0.499f;
            pointArray[9].X = 0.152f;
            pointArray[9].Y = 0.460f;
            pointArray[10].X = 0.180f;
            pointArray[10].Y = 0.426f;
            pointArray[11].X = 0.216f;
            pointArray[11].Y = 0.408f;
            pointArray[12].X = 0.256f;
            pointArray[12].Y = 0.401f;
            pointArray[13].X = 0.306f;
            pointArray[13].Y = 0.410f;
            pointArray[14].X = 0.355f;
            pointArray[14].Y = 0.432f;
            pointArray[15].X = 0.398f;
            pointArray[15].Y = 0.469f;
            pointArray[16].X = 0.428f;
            pointArray[16].Y = 0.511f;
            pointArray[17].X = 0.452f;
            pointArray[17].Y = 0.562f;
            pointArray[18].X = 0.464f;
            pointArray[18].Y = 0.622f;
            // Each entry's fractions are saved into pointArray2 before that same entry of
            // pointArray is overwritten with pixels, so one loop does both jobs.
            for (index = 0; index < size; index++)
            {
                pointArray2[index].X = pointArray[index].X;
                pointArray2[index].Y = pointArray[index].Y;
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawClosedCurve(pen3, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
            // After this assignment both names refer to the same array. In the next loop the two
            // copy lines therefore assign each value to itself, and only the X mirroring changes
            // anything; for example, (0.144, 0.556) becomes (0.856, 0.556).
            pointArray = pointArray2;
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray2[index].X;
                pointArray[index].Y = pointArray2[index].Y;
                pointArray[index].X = 1.0f - pointArray[index].X;
            }
            // Converts the mirrored fractions to pixels. pointArray2 changes as well, because it
            // is the same array.
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawClosedCurve(pen3, pointArray, 0, System.Drawing.Drawing2D.FillMode.Alternate);
            // Two white bands mirrored with 7 - index, from X 0.289 to 0.711 and then from 0.254
            // to 0.746. Unlike the white king, there are two bands, not three, and no short
            // vertical line.
            size = 8;
            pointArray = new PointF[size];
            pointArray[0].X = 0.289f;
            pointArray[0].Y = 0.778f;
            pointArray[1].X = 0.313f;
            pointArray[1].Y = 0.768f;
            pointArray[2].X = 0.354f;
            pointArray[2].Y = 0.760f;
            pointArray[3].X = 0.416f;
            pointArray[3].Y = 0.756f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
            // Reuses the eight-element array: the four left entries are reassigned and the mirror
            // loop rewrites the other four before conversion.
            pointArray[0].X = 0.254f;
            pointArray[0].Y = 0.857f;
            pointArray[1].X = 0.285f;
            pointArray[1].Y = 0.846f;
            pointArray[2].X = 0.333f;
            pointArray[2].Y = 0.840f;
            pointArray[3].X = 0.426f;
            pointArray[3].Y = 0.832f;
            for (index = 4; index < size; index++)
            {
                pointArray[index].X = 1.0f - pointArray[7 - index].X;
                pointArray[index].Y = pointArray[7 - index].Y;
            }
            for (index = 0; index < size; index++)
            {
                pointArray[index].X = pointArray[index].X * width + x * width + 2 * dC;
                pointArray[index].Y = (-1 + pointArray[index].Y) * width - y * width + picBox1Size - 2 * dC;
            }
            gr.DrawCurve(pen3, pointArray, 0);
        }
    }
}
