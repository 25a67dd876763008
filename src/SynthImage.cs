/*
 * Builds a repeating pattern from a source image. Each pattern method reads pixels from bmpSrc
 * around the centre point (Xc, Yc), rotated by phase degrees, and writes symmetric copies into the
 * single tile bmpMid, which covers sizeRepeatX by sizeRepeatY pixels. ComposeTiling then stamps a
 * grid of tiles onto bmpDst. All of these methods read shared fields that the setters or
 * ComposeSinglePattern must fill first. MoveHorizontal and MoveVertical step the centre across
 * FormMain.frmMotif in scan order and keep the zoomed view point in step with it.
 */
using System;
using System.Drawing;
using System.Windows;

namespace MonYo
{
    public class SynthImage
    {
        /// <summary>
        /// Every pattern method samples from bmpSrc with GetPixel; source positions outside its
        /// bounds are skipped or fall back to the last colour read.
        /// </summary>
        private Bitmap bmpSrc;
        /// <summary>
        /// bmpMid is the tile the pattern methods write into with SetPixel; it must cover every
        /// index they compute, because SetPixel throws for coordinates outside the bitmap.
        /// </summary>
        private Bitmap bmpMid;
        /// <summary>
        /// bmpDst is the canvas ComposeTiling draws the grid of tiles onto.
        /// </summary>
        private Bitmap bmpDst;
        /// <summary>
        /// viewX and viewY hold the sampling point in view pixels, which is Xc and Yc times
        /// FormMain.frmMotif.zoomRatio, truncated, after each move.
        /// </summary>
        private int viewX;
        private int viewY;
        /// <summary>
        /// Xc and Yc are the sampling centre in source pixels, and every pattern method adds them
        /// after rotating. OffsetX and OffsetY stagger rows and columns in ComposeTiling. tileXo
        /// and tileYo are the grid origin on bmpDst.
        /// </summary>
        public int Xc, Yc, OffsetX, OffsetY, tileXo, tileYo;
        /// <summary>
        /// Tile size in pixels; each pattern method derives its half sizes and symmetry axes from
        /// these.
        /// </summary>
        public int sizeRepeatX, sizeRepeatY;
        /// <summary>
        /// Number of tile columns (X) and rows (Y) that ComposeTiling draws; one more of each is
        /// drawn when the default position flag is off.
        /// </summary>
        public int numRepeatX, numRepeatY;
        /// <summary>
        /// Gap in pixels added between neighbouring tiles, so the tile step is the tile size plus
        /// this value.
        /// </summary>
        public int IntervalX, IntervalY;
        public int direction;
        /// <summary>
        /// Rotation of the sampling grid in degrees; each pattern method converts it to radians
        /// before use.
        /// </summary>
        public double phase;
        public SynthImage()
        { }
        public void SetDstBmp(Bitmap bitmap)
        {
            bmpDst = bitmap;

        }
        public void SetMidBmp(Bitmap bitmap)
        {
            bmpMid = bitmap;
        }
        
        public void SetSrcBmp(Bitmap bitmap)
        {
            bmpSrc = bitmap;
        }
        public void SetDirection(int valDirec)
        {
            direction = valDirec;
        }
        public void SetNumRepeat(int valNumRepeatX, int valNumRepeatY)
        {
            numRepeatX = valNumRepeatX;
            numRepeatY = valNumRepeatY;
        }
        public void SetSizeRepeat(int valSizeRepeatX, int valSizeRepeatY)
        {
            sizeRepeatX = valSizeRepeatX;
            sizeRepeatY = valSizeRepeatY;
        }
        public void SetOffset(int offsetX, int offsetY)
        {
            OffsetX = offsetX;
            OffsetY = offsetY;
        }
        /// <summary>
        /// The arguments land in IntervalX and IntervalY, not in OffsetX and OffsetY.
        /// </summary>
        public void SetInterval(int offsetX, int offsetY)
        {
            IntervalX = offsetX;
            IntervalY = offsetY;
        }
        public void SetPhase(double valPhase)
        {
            phase = valPhase;
        }
        /// <summary>
        /// Adds a delta and wraps phase once. For example, 350 + 20 = 370 becomes 10, and 10 - 30 =
        /// -20 becomes 340. A delta larger than 360 in size can leave phase outside 0..360, and a
        /// result of exactly 360 stays 360 because the test is strictly greater.
        /// </summary>
        public void SetDeltaPhase(double valPhase)
        {
            phase += valPhase;
            if (phase > 360)
            {
                phase -= 360;
            }
            else if (phase < 0)
            {
                phase += 360;
            }
        }
        public void SetPoint(int X, int Y)
        {
            Xc = X;
            Yc = Y;
                
        }
        public void SetViewClickPoint(int X, int Y)
        {
            viewX = X;
            viewY = Y;
        }
        public Point GetViewClickPoint()
        {
            return new Point(viewX, viewY);
        }

        /// <summary>
        /// Steps the centre in row-major order by scanResolution pixels. With width 100 and step
        /// 10, Xc goes from 90 to 100, which is not below 100, so Xc resets to 0 and Yc advances by
        /// 10. Passing the bottom edge restarts at (0, 0); the reverse direction wraps to Width - 1
        /// and Height - 1 instead.
        /// </summary>
        public void MoveHorizontal(bool scanDirection, int scanResolution)
        {

            if (scanDirection)
            {
                Xc += scanResolution;
                if (Xc >= FormMain.frmMotif.Width)
                {
                    Xc = 0;
                    Yc += scanResolution;
                    if (Yc >= FormMain.frmMotif.Height)
                    {
                        Xc = 0;
                        Yc = 0;
                    }
                }
            }
            else
            {
                Xc -= scanResolution;
                // The test uses <=, so reaching exactly 0 going backwards already wraps to the
                // right edge and moves up a row.
                if (Xc <= 0)
                {
                    Xc = FormMain.frmMotif.Width - 1;
                    Yc -= scanResolution;
                    if (Yc <= 0)
                    {
                        Xc = FormMain.frmMotif.Width - 1;
                        Yc = FormMain.frmMotif.Height - 1;
                    }
                }
            }
            // The view point is recomputed only here, so it follows the new source position scaled
            // by the form's zoom and truncated toward zero.
            viewX = (int)(FormMain.frmMotif.zoomRatio * Xc);
            viewY = (int)(FormMain.frmMotif.zoomRatio * Yc);
        }
        /// <summary>
        /// Same stepping as MoveHorizontal but column-major: Yc advances first, and a wrap moves Xc
        /// one step across.
        /// </summary>
        public void MoveVertical(bool scanDirection, int scanResolution)
        {

            if (scanDirection)
            {
                Yc += scanResolution;
                if (Yc >= FormMain.frmMotif.Height)
                {
                    Xc += scanResolution;
                    Yc = 0;
                    if (Xc >= FormMain.frmMotif.Width)
                    {
                        Xc = 0;
                        Yc = 0;
                    }
                }
            }
            else
            {
                Yc -= scanResolution;
                if (Yc <= 0)
                {
                    Xc -= scanResolution;
                    Yc = FormMain.frmMotif.Height - 1;
                    if (Xc <= 0)
                    {
                        Xc = FormMain.frmMotif.Width - 1;
                        Yc = FormMain.frmMotif.Height - 1;
                    }
                }
            }
            viewX = (int)(FormMain.frmMotif.zoomRatio * Xc);
            viewY = (int)(FormMain.frmMotif.zoomRatio * Yc);
        }

		/// <summary>
		/// Stores the three bitmaps, resets direction and maps each style label to one drawing
		/// method and its type argument. divA goes only to one mandala style and divB only to the
		/// other. A label that matches no case leaves bmpMid untouched.
		/// </summary>
		public void ComposeSinglePattern(string ptnStyle, Bitmap bmpS, Bitmap bmpM, Bitmap bmpD, int divA, int divB)
        {
            SetSrcBmp(bmpS);
            SetMidBmp(bmpM);
            SetDstBmp(bmpD);
            SetDirection(0);

            switch (ptnStyle)
            {
                case "原像":
                    MirrorPlain(0);
                    break;
                case "原像左右反転":
                    MirrorPlain(1);
                    break;
                case "原像上下反転":
                    MirrorPlain(2);
                    break;
                case "2面鏡映":
                    Mirror2P_LR(0);
                    break;
                case "2面対角軸鏡映A":
                    Mirror2P_45deg(0);
                    break;
                case "2面対角軸鏡映B":
                    Mirror2P_45deg(1);
                    break;
                case "4面鏡映":
                    Mirror4P(0);
                    break;
                case "4面回転対称":
                    Mirror4P_Rot(0);
                    break;
                case "4面鏡映C":
                    Mirror4P(1);
                    break;
                case "4面鏡映D":
                    Mirror4P(2);
                    break;
                case "6面鏡映":
                    Mirror6P();
                    break;
                case "6面回転対称":
                    Mirror12P(2);
                    break;
                case "8面鏡映":
                    Mirror8P(0);
                    break;
                case "12面鏡映":
                    Mirror12P(0);
                    break;
                case "16面鏡映":
                    Mirror16P(0);
                    break;
                case "曼荼羅A":
                    Mandala(0, divA);
                    break;
                case "曼荼羅B":
                    Mandala(1, divB);
                    break;
            }
        }


        /// <summary>
        /// Copies a rotated sizeRepeatX by sizeRepeatY window centred on (Xc, Yc). Tile pixel (x,
        /// y) is taken relative to the tile centre (x1, y1), rotated by phase and shifted to the
        /// centre. With sizeRepeatX = 100 and phase 0, column 0 reads source column Xc - 50. Type 1
        /// flips the tile left-right, type 2 flips it top-bottom, and any other type writes
        /// nothing.
        /// </summary>
        public void MirrorPlain(int type)
        {
            int x, y;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            double srcX, srcY;
            double rad = phase * Math.PI / 180;
            int x1 = sizeRepeatX / 2;
            int y1 = sizeRepeatY / 2;
            Color col;

            for (y = 0; y < sizeRepeatY; y++)
            {
                for (x = 0; x < sizeRepeatX; x++)
                {
                    // Standard rotation [cos -sin; sin cos] applied to the offset from the tile
                    // centre, then moved to the sampling centre.
                    srcX = Math.Cos(rad) * (x - x1) - Math.Sin(rad) * (y - y1) + Xc;
                    srcY = Math.Sin(rad) * (x - x1) + Math.Cos(rad) * (y - y1) + Yc;

                    // The bounds test runs on the unrounded doubles, so values between -1 and 0
                    // are rejected before truncation could turn them into 0. Skipped pixels keep
                    // whatever bmpMid already held.
                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        switch (type)
                        {
                            case 0:
                                bmpMid.SetPixel(x, y, col);
                                break;

                            case 1:
                                bmpMid.SetPixel(sizeRepeatX - x - 1, y, col);
                                break;

                            case 2:
                                bmpMid.SetPixel(x, sizeRepeatY - y - 1, col);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors about a vertical axis. Each row samples a half-width strip running from the
        /// centre outward (x starts at 0, not at -x1) and writes each sample to both sides of the
        /// axis. Type 1 reverses the order, so the outermost sample lands next to the axis.
        /// </summary>
        public void Mirror2P_LR(int type)
        {
            int x, y;

            // y1 centres the rows vertically; x1 is recomputed below from the parity of
            // sizeRepeatX.
            int x1 = sizeRepeatX / 2;
            int y1 = sizeRepeatY / 2;

            int x0, x0a;

            int W = bmpSrc.Width;
            int H = bmpSrc.Height;

            double srcX, srcY;
            double rad = phase * Math.PI / 180;

            // For even widths the two halves meet between columns. With 8, x0 = 4 and x0a = 3, so
            // the halves fill columns 4..7 and 3..0. For odd widths they share the middle column.
            // With 7, x1 = 4 and x0 = x0a = 3, so x = 0 writes column 3 twice and the halves fill
            // 3..6 and 3..0.
            if (sizeRepeatX % 2 == 0)
            {
                x1 = sizeRepeatX / 2;
                x0 = x1;
            }
            else
            {
                x1 = sizeRepeatX / 2 + 1;
                x0 = x1 - 1;
            }
            x0a = x1 - 1;

            for (y = 0; y < sizeRepeatY; y++)
            {
                for (x = 0; x < x1; x++)
                {
                    srcX = Math.Cos(rad) * x - Math.Sin(rad) * (y - y1) + Xc;
                    srcY = Math.Sin(rad) * x + Math.Cos(rad) * (y - y1) + Yc;

                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        Color col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        switch (type)
                        {
                            case 0:
                                bmpMid.SetPixel(x0 + x, y, col);
                                bmpMid.SetPixel(x0a - x, y, col);
                                break;


                            case 1:
                                bmpMid.SetPixel(x0 + (x1 - x - 1), y, col);
                                bmpMid.SetPixel(x0a - (x1 - x - 1), y, col);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors about a horizontal axis. Each column samples a half-height strip starting at the
        /// centre and running toward negative y, because the code uses -y, and writes it both below
        /// and above the axis. The parity handling matches Mirror2P_LR: with height 8, y0 = 4 and
        /// y0a = 3.
        /// </summary>
        public void Mirror2P_UD(int type)
        {
            int x, y;

            int x1 = sizeRepeatX / 2;
            int y1 = sizeRepeatY / 2;

            int y0, y0a;

            int W = bmpSrc.Width;
            int H = bmpSrc.Height;

            double srcX, srcY;
            double rad = phase * Math.PI / 180;

            if (sizeRepeatY % 2 == 0)
            {
                y1 = sizeRepeatY / 2;
                y0 = y1;
            }
            else
            {
                y1 = sizeRepeatY / 2 + 1;
                y0 = y1 - 1;
            }
            y0a = y1 - 1;

            for (y = 0; y < y1; y++)
            {
                for (x = 0; x < sizeRepeatX; x++)
                {
                    srcX = Math.Cos(rad) * (x - x1) - Math.Sin(rad) * -y + Xc;
                    srcY = Math.Sin(rad) * (x - x1) + Math.Cos(rad) * -y + Yc;

                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        Color col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        switch (type)
                        {
                            case 0:
                                bmpMid.SetPixel(x, y0 + y, col);
                                bmpMid.SetPixel(x, y0a - y, col);

                                break;

                            case 1:

                                bmpMid.SetPixel(x, y0 + (y1 - y - 1), col);
                                bmpMid.SetPixel(x, y0a - (y1 - y - 1), col);

                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a square tile of side 2 * x1 from sizeRepeatX alone. It samples the triangle
        /// where x &gt;= y and copies every pixel to its transposed position, which mirrors the
        /// tile across a diagonal. With sizeRepeatX = 10, x1 = 5 and sample (3, -2) is written at
        /// (8, 3) and (3, 8).
        /// </summary>
        public void Mirror2P_45deg(int type)
        {
            int x, y;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            double srcX, srcY;
            double rad = phase * Math.PI / 180;
            int x1 = sizeRepeatX / 2;

            Color col;

            switch (type)
            {
                case 0:
                    for (y = -x1; y < x1; y++)
                    {
                        for (x = y; x < x1; x++)
                        {
                            srcX = Math.Cos(rad) * x - Math.Sin(rad) * y + Xc;
                            srcY = Math.Sin(rad) * x + Math.Cos(rad) * y + Yc;

                            if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                            {
                                col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                                bmpMid.SetPixel(x + x1, y + x1, col);
                                bmpMid.SetPixel(y + x1, x + x1, col);
                            }
                        }
                    }

                    break;

                // Type 1 samples with y negated and writes (x + x1, x1 - 1 - y) together with (y +
                // x1, x1 - 1 - x). These two positions are reflections of each other across the
                // opposite diagonal of the square, since (u, v) maps to (2 * x1 - 1 - v, 2 * x1 -
                // 1 - u).
                case 1:

                    for (y = -x1; y < x1; y++)
                    {
                        for (x = y; x < x1; x++)
                        {
                            srcX = Math.Cos(rad) * x - Math.Sin(rad) * -y + Xc;
                            srcY = Math.Sin(rad) * x + Math.Cos(rad) * -y + Yc;

                            if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                            {
                                col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                                bmpMid.SetPixel(x + x1, -y - 1 + x1, col);
                                bmpMid.SetPixel(y + x1, -x - 1 + x1, col);
                            }
                        }
                    }
                    break;
            }

        }



        /// <summary>
        /// Samples one quadrant of x1 by y1 pixels starting at the centre and reflects it across
        /// both tile axes. dx and dy set which way the quadrant is read: type 0 reads right and up,
        /// 1 left and down, 2 right and down, 3 left and up. Any other type leaves both at 0, so
        /// every sample comes from (Xc, Yc) and the tile is filled with one colour.
        /// </summary>
        public void Mirror4P(int type)
        {
            int x, y, x1, y1, x0, x0a, y0, y0a;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            int dx = 0, dy = 0;
            double srcX, srcY;
            double rad = phase * Math.PI / 180;
            Color col;

            switch (type)
            {
                case 0:
                    dx = 1;
                    dy = -1;
                    break;
                case 1:
                    dx = -1;
                    dy = 1;
                    break;
                case 2:
                    dx = 1;
                    dy = 1;
                    break;
                case 3:
                    dx = -1;
                    dy = -1;
                    break;
            }


            // Parity handling matches Mirror2P_LR on both axes. Even sizes split between two
            // centre columns or rows; odd sizes share the middle one.
            if (sizeRepeatX % 2 == 0)
            {
                x1 = sizeRepeatX / 2;
                x0 = x1;
            }
            else
            {
                x1 = sizeRepeatX / 2 + 1;
                x0 = x1 - 1;
            }
            x0a = x1 - 1;

            if (sizeRepeatY % 2 == 0)
            {
                y1 = sizeRepeatY / 2;
                y0 = y1;
            }
            else
            {
                y1 = sizeRepeatY / 2 + 1;
                y0 = y1 - 1;
            }
            y0a = y1 - 1;


            for (y = 0; y < y1; y++)
            {
                for (x = 0; x < x1; x++)
                {
                    srcX = Math.Cos(rad) * x * dx - Math.Sin(rad) * y * dy + Xc;
                    srcY = Math.Sin(rad) * x * dx + Math.Cos(rad) * y * dy + Yc;

                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        // The four writes place the sample in the lower-right quadrant and its
                        // mirror images to the left, above, and diagonally across the centre.
                        bmpMid.SetPixel(x0 + x, y0 + y, col);
                        bmpMid.SetPixel(x0a - x, y0 + y, col);
                        bmpMid.SetPixel(x0 + x, y0a - y, col);
                        bmpMid.SetPixel(x0a - x, y0a - y, col);
                    }

                }
            }
        }

        /// <summary>
        /// Uses the same quadrant sampling as Mirror4P, but places four copies turned by 0, 90, 180
        /// and 270 degrees about the tile centre instead of reflecting them. Only types 0 and 1 set
        /// dx and dy; any other type leaves both at 0 and fills the tile with the colour at (Xc,
        /// Yc).
        /// </summary>
        public void Mirror4P_Rot(int type)
        {
            int x, y, x1, y1, x0, x0a, y0, y0a;

            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            int dx = 0, dy = 0;
            double srcX, srcY;
            double rad = phase * Math.PI / 180;
            Color col;

            switch (type)
            {
                case 0:
                    dx = 1;
                    dy = -1;
                    break;
                case 1:
                    dx = -1;
                    dy = 1;
                    break;
            }


            if (sizeRepeatX % 2 == 0)
            {
                x1 = sizeRepeatX / 2;
                x0 = x1;
            }
            else
            {
                x1 = sizeRepeatX / 2 + 1;
                x0 = x1 - 1;
            }
            x0a = x1 - 1;

            if (sizeRepeatY % 2 == 0)
            {
                y1 = sizeRepeatY / 2;
                y0 = y1;
            }
            else
            {
                y1 = sizeRepeatY / 2 + 1;
                y0 = y1 - 1;
            }
            y0a = y1 - 1;


            for (y = 0; y < y1; y++)
            {
                for (x = 0; x < x1; x++)
                {
                    srcX = Math.Cos(rad) * x * dx - Math.Sin(rad) * y * dy + Xc;
                    srcY = Math.Sin(rad) * x * dx + Math.Cos(rad) * y * dy + Yc;

                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        // With an 8 by 8 tile the centre lies at 3.5, and sample (1, 0) goes to
                        // (5, 4), (3, 5), (2, 3) and (4, 2), one quarter turn apart. The rotated
                        // copies put the x range on the y axis and the reverse, so their indices
                        // match the tile only when x1 equals y1.
                        bmpMid.SetPixel(x0 + x, y0 + y, col);
                        bmpMid.SetPixel(x0a - y, y0 + x, col);
                        bmpMid.SetPixel(x0a - x, y0a - y, col);
                        bmpMid.SetPixel(x0 + y, y0a - x, col);
                    }

                }
            }
        }


        /// <summary>
        /// Builds a six-fold pattern around the point (y1, 2 * y2), with y1 half the tile width and
        /// y2 = y1 / sqrt(3). It samples a 60 degree wedge opening along +x, then writes that wedge
        /// turned by 60 degrees, its mirror across the vertical line x = sizeRepeatX / 2, and both
        /// of those turned by +120 and -120 degrees. Each point is stamped as a 3 by 3 block so
        /// that rounding the rotated positions leaves no holes.
        /// </summary>
        public void Mirror6P()
        {
            int x, y, i, j, x1, y1, y2;
            double srcX, srcY, deg, x3, y3, x4, y4, x5, y5, x6, y6, x7, y7, x8, y8;
            Color col = Color.White;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            int W1 = bmpMid.Width;
            int H1 = bmpMid.Height;
            double rad = phase * Math.PI / 180;


            if (sizeRepeatY % 2 == 0)
            {
                y1 = sizeRepeatX / 2;
            }
            else
            {
                y1 = sizeRepeatX / 2 + 1;
            }

            // With y1 = 50, y2 = 28. Row y = 14 then starts at x1 = (int)(14 * 50 / 28) = 25, so
            // the wedge edges have slope y2 / y1, about 30 degrees on each side of the x axis.
            y2 = (int)(y1 / Math.Sqrt(3));

            for (y = -y2; y < y2 + 1; y++)
            {
                x1 = (int)Math.Abs((float)y * (float)y1 / y2);
                for (x = x1; x <= y1 + 1; x++)
                {
                    srcX = Math.Cos(rad) * x - Math.Sin(rad) * -y + Xc;
                    srcY = Math.Sin(rad) * x + Math.Cos(rad) * -y + Yc;

                    // When the sample falls outside bmpSrc, col keeps the previous colour, or
                    // white before any read, and the copies below are still drawn.
                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                    }

                    deg = Math.PI / 3;
                    x3 = Math.Cos(deg) * x + Math.Sin(deg) * -y + y1;
                    y3 = -Math.Sin(deg) * x + Math.Cos(deg) * -y + 2 * y2;
                    // The limits 1 and W1 - 1 keep the full 3 by 3 block inside bmpMid.
                    if ((1 <= x3 && x3 < W1 - 1) && (1 <= y3 && y3 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x3 + i, (int)y3 + j, col);
                            }
                        }
                    }
                    // Reflects the first copy across the vertical line x = sizeRepeatX / 2 while
                    // keeping its row.
                    x4 = sizeRepeatX - x3;
                    y4 = y3;
                    if ((1 <= x4 && x4 < W1 - 1) && (1 <= y4 && y4 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x4 + i, (int)y4 + j, col);
                            }
                        }
                    }

                    // Turns each copy by 120 degrees about (y1, 2 * y2); the -120 degree pass
                    // below completes the six copies.
                    deg = 2 * Math.PI / 3;
                    x5 = Math.Cos(deg) * (x3 - y1) + Math.Sin(deg) * (y3 - 2 * y2) + y1;
                    y5 = -Math.Sin(deg) * (x3 - y1) + Math.Cos(deg) * (y3 - 2 * y2) + 2 * y2;
                    if ((1 <= x5 && x5 < W1 - 1) && (1 <= y5 && y5 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x5 + i, (int)y5 + j, col);
                            }
                        }
                    }
                    x6 = Math.Cos(deg) * (x4 - y1) + Math.Sin(deg) * (y4 - 2 * y2) + y1;
                    y6 = -Math.Sin(deg) * (x4 - y1) + Math.Cos(deg) * (y4 - 2 * y2) + 2 * y2;
                    if ((1 <= x6 && x6 < W1 - 1) && (1 <= y6 && y6 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x6 + i, (int)y6 + j, col);
                            }
                        }
                    }

                    deg = -2 * Math.PI / 3;
                    x7 = Math.Cos(deg) * (x3 - y1) + Math.Sin(deg) * (y3 - 2 * y2) + y1;
                    y7 = -Math.Sin(deg) * (x3 - y1) + Math.Cos(deg) * (y3 - 2 * y2) + 2 * y2;
                    if ((1 <= x7 && x7 < W1 - 1) && (1 <= y7 && y7 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x7 + i, (int)y7 + j, col);
                            }
                        }
                    }

                    x8 = Math.Cos(deg) * (x4 - y1) + Math.Sin(deg) * (y4 - 2 * y2) + y1;
                    y8 = -Math.Sin(deg) * (x4 - y1) + Math.Cos(deg) * (y4 - 2 * y2) + 2 * y2;
                    if ((1 <= x8 && x8 < W1 - 1) && (1 <= y8 && y8 < H1 - 1))
                    {
                        for (j = -1; j <= 1; j++)
                        {
                            for (i = -1; i <= 1; i++)
                            {
                                bmpMid.SetPixel((int)x8 + i, (int)y8 + j, col);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds an eight-fold pattern on a square tile sized from sizeRepeatY. It samples the 45
        /// degree wedge where 0 &lt;= y &lt; y2 and y &lt;= x &lt; y2, then writes its reflections
        /// across both axes and both diagonals. Type 0 reads source rows above the centre (x2 = -y)
        /// and type 1 reads rows below it.
        /// </summary>
        public void Mirror8P(int type)
        {
            int x, y, y2;
            int x2 = 0, y1a;
            int y1 = 0, x3 = 0, x4 = 0;
            double srcX, srcY;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            double rad = phase * Math.PI / 180;

            if (sizeRepeatY % 2 == 0)
            {
                y2 = sizeRepeatY / 2;
                y1 = y2;
            }
            else
            {
                y2 = sizeRepeatY / 2 + 1;
                y1 = y2 - 1;
            }
            // With sizeRepeatY = 8, y2 = 4, y1 = 4 and y1a = 3. Sample (2, 1) is then written at
            // (6, 5), (5, 6), (2, 6), (1, 5), (1, 2), (2, 1), (5, 1) and (6, 2).
            y1a = y2 - 1;

            for (y = 0; y < y2; y++)
            {
                switch (type)
                {
                    case 0:
                        x2 = -y;
                        break;

                    case 1:
                        x2 = y;
                        break;
                }

                x3 = y;
                x4 = y2;

                for (x = x3; x < x4; x++)
                {
                    srcX = Math.Cos(rad) * x - Math.Sin(rad) * x2 + Xc;
                    srcY = Math.Sin(rad) * x + Math.Cos(rad) * x2 + Yc;

                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        Color col = bmpSrc.GetPixel((int)srcX, (int)srcY);

                        bmpMid.SetPixel(y1 + x, y1 + y, col);
                        bmpMid.SetPixel(y1 + y, y1 + x, col);
                        bmpMid.SetPixel(y1a - y, y1 + x, col);
                        bmpMid.SetPixel(y1a - x, y1 + y, col);
                        bmpMid.SetPixel(y1a - x, y1a - y, col);
                        bmpMid.SetPixel(y1a - y, y1a - x, col);
                        bmpMid.SetPixel(y1 + y, y1a - x, col);
                        bmpMid.SetPixel(y1 + x, y1a - y, col);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a twelve-fold pattern around (x1, 2 * y3) from a 30 degree wedge. Rows run from 0
        /// to y3 = x1 / sqrt(3), and each row starts at the wedge's sloped edge. Types 0 and 1
        /// place the wedge at 0 and plus or minus 60 degrees and let M6CopyRotation add its mirror
        /// images. Type 2 instead places six rotations of the wedge and six rotations of a second
        /// wedge sampled on the other side of the x axis, with no mirroring.
        /// </summary>
        public void Mirror12P(int type)
        {
            int x, y, y3, y4;
            int x2 = 0;
            int x1 = 0;
            double srcX, srcY;
            Color col = Color.White;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            int W1 = bmpMid.Width;
            int H1 = bmpMid.Height;
            double rad = phase * Math.PI / 180;

            if (sizeRepeatY % 2 == 0)
            {
                x1 = sizeRepeatX / 2;
            }
            else
            {
                x1 = sizeRepeatX / 2 + 1;
            }

            // With sizeRepeatX = 60, x1 = 30 and y3 = 17. Row y = 10 gives y4 = (int)(10 * 30 /
            // 17) = 17, so columns 18 through 31 are sampled.
            y3 = (int)(x1 / Math.Sqrt(3));

            for (y = 0; y < y3 + 1; y++)
            {
                switch (type)
                {
                    case 0:
                        x2 = -y;
                        break;
                    case 1:
                        x2 = y;
                        break;
                    case 2:
                        x2 = y;
                        break;
                }

                y4 = (int)((float)y * (float)x1 / y3);

                for (x = y4 + 1; x <= x1 + 1; x++)
                {
                    srcX = Math.Cos(rad) * x - Math.Sin(rad) * x2 + Xc;
                    srcY = Math.Sin(rad) * x + Math.Cos(rad) * x2 + Yc;

                    // As in Mirror6P, a sample outside bmpSrc reuses the last colour read, or
                    // white at the start, and the copies are still drawn.
                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                    }

                    if ((type == 0) || (type == 1))
                    {
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, 0, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, -Math.PI / 3, col, type);
                    }

                    if (type == 2)
                    {
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, 0, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, 2 * Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, Math.PI, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, -2 * Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, y, x1, y3 * 2, -Math.PI / 3, col, type);


                        // This second sample reads the row mirrored across the sampling axis,
                        // because the sign of x2 is flipped. Its copies are drawn at -y, which
                        // gives type 2 its second set of six rotations.
                        srcX = Math.Cos(rad) * x - Math.Sin(rad) * -x2 + Xc;
                        srcY = Math.Sin(rad) * x + Math.Cos(rad) * -x2 + Yc;

                        if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                        {
                            col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                        }

                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, 0, col, type);
                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, 2 * Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, Math.PI, col, type);
                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, -2 * Math.PI / 3, col, type);
                        M6CopyRotation(bmpMid, x, -y, x1, y3 * 2, -Math.PI / 3, col, type);
                    }
                }
            }
        }//end Mirror12

        /// <summary>
        /// Turns (x, y) by deg about the origin, moves it to (xc, yc) and stamps a 3 by 3 block in
        /// bmpMid. For sym 0 or 1 it also stamps the reflection at column 2 * xc - x3, and repeats
        /// both stamps for (x, -y), so each call gives four copies. The reflected column is
        /// bounds-checked only through x3, so it stays in range only while bmpMid is about 2 * xc
        /// wide.
        /// </summary>
        private void M6CopyRotation(Bitmap bmp, int x, int y, int xc, int yc, double deg, Color col, int sym)
        {
            double x3, y3, x4, y4;
            int W1 = bmpMid.Width;
            int H1 = bmpMid.Height;

            x3 = Math.Cos(deg) * x + Math.Sin(deg) * y + xc;
            y3 = -Math.Sin(deg) * x + Math.Cos(deg) * y + yc;
            if ((1 <= x3 && x3 < W1 - 1) && (1 <= y3 && y3 < H1 - 1))
            {
                for (int j = -1; j <= 1; j++)
                {
                    for (int i = -1;i <= 1;i++)
                    {
                        bmpMid.SetPixel((int)x3 + i, (int)y3 + j, col);
                        if (sym == 0 || sym == 1)
                        {
                            bmpMid.SetPixel(2 * xc - (int)x3 + i, (int)y3 + j, col);
                        }
                    }
                }             
            }
            if (sym == 0 || sym == 1)
            {
                x4 = Math.Cos(deg) * x + Math.Sin(deg) * -y + xc;
                y4 = -Math.Sin(deg) * x + Math.Cos(deg) * -y + yc;
                if ((1 <= x4 && x4 < W1 - 1) && (1 <= y4 && y4 < H1 - 1))
                {
                    for (int j = -1; j <= 1; j++)
                    {
                        for (int i = -1; i <= 1; i++)
                        {
                            bmpMid.SetPixel((int)x4 + i, (int)y4 + j, col);
                            bmpMid.SetPixel(2 * xc - (int)x4 + i, (int)y4 + j, col);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a tile with sixteen copies of a y3 by y3 square sampled at the centre. The square
        /// and its reflections fill the four blocks touching the centre. Shifted copies fill the
        /// diagonal blocks, and transposed copies fill the two blocks to each side. Type 0 samples
        /// upward and type 1 downward; any other type leaves the sample at source (0, 0).
        /// </summary>
        public void Mirror16P(int type)
        {
            Color col = Color.White;
            int x, y, y2, y3;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            double srcX = 0, srcY = 0;
            double rad = phase * Math.PI / 180;

            if (sizeRepeatY % 2 == 0)
            {
                y2 = sizeRepeatY / 2;
            }
            else
            {
                y2 = sizeRepeatY / 2 + 1;
            }
            // Each half of the tile is split into two bands of y3 = sizeRepeatY / 4, rounded down
            // so that the bands stay inside the tile. sizeRepeatY = 16 gives y2 = 8 and y3 = 4, and
            // the copies fill columns 0..3, 4..7, 8..11 and 12..15.
            y3 = sizeRepeatY / 4;
            for (y = 0; y < y3; y++)
            {
                for (x = 0; x < y3; x++)
                {
                    switch (type)
                    {
                        case 0:
                            srcX = Math.Cos(rad) * x - Math.Sin(rad) * -y + Xc;
                            srcY = Math.Sin(rad) * x + Math.Cos(rad) * -y + Yc;
                            break;
                        case 1:
                            srcX = Math.Cos(rad) * x - Math.Sin(rad) * y + Xc;
                            srcY = Math.Sin(rad) * x + Math.Cos(rad) * y + Yc;
                            break;

                    }
                    
                    // Unlike the bounds tests elsewhere, this one guards only the read. All
                    // sixteen writes happen on every pass, using the last colour read, or white.
                    if ((0 <= srcX && srcX < W) && (0 <= srcY && srcY < H))
                    {
                        col = bmpSrc.GetPixel((int)srcX, (int)srcY);
                    }
                    bmpMid.SetPixel(y2 + x, y2 + y, col);
                    bmpMid.SetPixel(y2 + x, y2 - 1 - y, col);
                    bmpMid.SetPixel(y2 - 1 - x, y2 - 1 - y, col);
                    bmpMid.SetPixel(y2 - 1 - x, y2 + y, col);
                    bmpMid.SetPixel(y2 + x + y3, y2 + y + y3, col);
                    bmpMid.SetPixel(y2 + x + y3, y2 - 1 - y - y3, col);
                    bmpMid.SetPixel(y2 - 1 - x - y3, y2 - 1 - y - y3, col);
                    bmpMid.SetPixel(y2 - 1 - x - y3, y2 + y + y3, col);
                    bmpMid.SetPixel(y2 + y, y2 + x + y3, col);
                    bmpMid.SetPixel(y2 + y, y2 - 1 - x - y3, col);
                    bmpMid.SetPixel(y2 - 1 - y, y2 - 1 - x - y3, col);
                    bmpMid.SetPixel(y2 - 1 - y, y2 + x + y3, col);
                    bmpMid.SetPixel(y2 + y + y3, y2 + x, col);
                    bmpMid.SetPixel(y2 + y + y3, y2 - 1 - x, col);
                    bmpMid.SetPixel(y2 - 1 - y - y3, y2 - 1 - x, col);
                    bmpMid.SetPixel(y2 - 1 - y - y3, y2 + x, col);
                }
            }
        }//end Mirror16

        /// <summary>
        /// Draws a radial mandala centred at (y2, y2). For each angle step it samples a ray of
        /// radius 0 to y2 - 1 from the source, rotated by phase around (Xc, Yc). It then repeats
        /// that ray in each of the division sectors, dtheta = 2 * pi / division apart. Type 0
        /// sweeps a whole sector. Type 1 sweeps half a sector and also draws each ray reflected
        /// across the sector's starting line, so neighbouring sectors mirror each other.
        /// </summary>
        public void Mandala(int type, int division)
        {
            Color col;
            int x, y, i, itr, y2;
            int W = bmpSrc.Width;
            int H = bmpSrc.Height;
            int W1 = bmpMid.Width;
            int H1 = bmpMid.Height;
            int phaseRepeat = 0;
            double x1, y1, x2, y2a, x3, y3;
            double x3a = 0, y3a = 0;
            double rad = phase * Math.PI / 180;
            double deg = 0;

            if (sizeRepeatY % 2 == 0)
            {
                y2 = sizeRepeatY / 2;
            }
            else
            {
                y2 = sizeRepeatY / 2 + 1;
            }
            // itr is the arc length in pixels of one sector at the outer radius, and thR1 steps
            // the angle by one pixel of that arc. With sizeRepeatY = 200 and division 8: y2 = 100,
            // itr = 78 and thR1 = 0.01, so type 0 sweeps about 0.78 rad, close to 2 * pi / 8. Type
            // 1 sweeps 39 steps.
            itr = (int)((2 * Math.PI * y2) / division);
            if (itr % 2 == 0)
            {
                y3 = itr / 2;
            }
            else
            {
                y3 = itr / 2 + 1;
            }
            double thR1 = (1.0 / y2);
            double dtheta = 2 * Math.PI / division;

            if (type == 0)
            {
                phaseRepeat = itr;
            }
            else
            {
                // phaseRepeat takes y3's value before the loop because y3 is reused inside the
                // loop as the source row coordinate.
                phaseRepeat = (int)y3;
            }

            for (i = 0; i < phaseRepeat; i++)
            {
                deg = (i * thR1);
                for (y = 0; y < y2; y++)
                {
                    x1 = y * Math.Cos(deg);
                    y1 = y * Math.Sin(deg);
                    x3 = Math.Cos(rad) * x1 - Math.Sin(rad) * y1 + Xc;
                    y3 = Math.Sin(rad) * x1 + Math.Cos(rad) * y1 + Yc;
                    if ((0 <= x3 && x3 < W) && (0 <= y3 && y3 < H))
                    {
                        col = bmpSrc.GetPixel((int)x3, (int)y3);

                        for (x = 0; x < division; x++)
                        {
                            x2 = Math.Cos(x * dtheta) * x1 - Math.Sin(x * dtheta) * y1 + y2;
                            y2a = Math.Sin(x * dtheta) * x1 + Math.Cos(x * dtheta) * y1 + y2;
                            if (1 <= x2 && x2 < W1 - 1 && 1 <= y2a && y2a < H1 - 1)
                            {

                                // Only the four diagonal neighbours of each point are set, not the
                                // point itself. Points are written only when the source sample is
                                // in range, so pixels with no sample keep their earlier colour.
                                bmpMid.SetPixel((int)x2 - 1, (int)y2a - 1, col);
                                bmpMid.SetPixel((int)x2 - 1, (int)y2a + 1, col);
                                bmpMid.SetPixel((int)x2 + 1, (int)y2a - 1, col);
                                bmpMid.SetPixel((int)x2 + 1, (int)y2a + 1, col);              
                            }

                            if (type == 1)
                            {
                                x3a = Math.Cos(x * dtheta) * x1 - Math.Sin(x * dtheta) * -y1 + y2;
                                y3a = Math.Sin(x * dtheta) * x1 + Math.Cos(x * dtheta) * -y1 + y2;

                                if (1 <= x3a && x3a < W1 - 1 && 1 <= y3a && y3a < H1 - 1)
                                {

                                    bmpMid.SetPixel((int)x3a - 1, (int)y3a - 1, col);
                                    bmpMid.SetPixel((int)x3a - 1, (int)y3a + 1, col);
                                    bmpMid.SetPixel((int)x3a + 1, (int)y3a - 1, col);
                                    bmpMid.SetPixel((int)x3a + 1, (int)y3a + 1, col);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws numRepeatX by numRepeatY copies of FormMain.frmMain.bmpSinglePattern onto bmpDst.
        /// Each loop pass reloads bmpMid from that bitmap, which replaces any earlier SetMidBmp. dx
        /// and dy divide the offset terms, so a tile size plus interval of zero raises a division
        /// error.
        /// </summary>
        public void ComposeTiling()
        {
            int hon, retu, ScaledOffsetX, ScaledOffsetY;
            Rectangle rectSrc, rectDst;

            Graphics gDst = Graphics.FromImage(bmpDst);
            // When FormMain.dlgAtelier.flagLayer is true the existing content of bmpDst is kept
            // and the tiles are drawn over it.
            if (FormMain.dlgAtelier.flagLayer == false)
            {
                gDst.Clear(Color.White);
            }
            
            int dx = bmpMid.Width + IntervalX;
            int dy = bmpMid.Height + IntervalY;


            if (FormMain.dlgAtelier.flagDefaultPos)
            {
                for (hon = 0; hon < numRepeatY; hon++)
                {
                    for (retu = 0; retu < numRepeatX; retu++)
                    {
                        SetMidBmp(FormMain.frmMain.bmpSinglePattern);
                        // The expression groups as ((hon * OffsetX) % dx) and (((retu * OffsetY) /
                        // dy) * OffsetX), so each row shifts right by its stagger wrapped into one
                        // step. With dx = 110, OffsetX = 40 and OffsetY = 0, row 3 shifts by 120 %
                        // 110 = 10 pixels. The Y formula does the same for columns with the axes
                        // swapped.
                        ScaledOffsetX = tileXo + retu * dx + hon * OffsetX % dx - retu * OffsetY / dy * OffsetX;
                        ScaledOffsetY = tileYo + hon * dy + retu * OffsetY % dy - hon * OffsetX / dx * OffsetY;
                        rectSrc = new Rectangle(0, 0, bmpMid.Width, bmpMid.Height);
                        rectDst = new Rectangle(ScaledOffsetX, ScaledOffsetY, bmpMid.Width, bmpMid.Height);
                        gDst.DrawImage(bmpMid, rectDst, rectSrc, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // Draws one extra row and column and subtracts one step from each position, so the
                // grid starts one tile up and to the left of (tileXo, tileYo).
                for (hon = 0; hon < numRepeatY + 1; hon++)
                {
                    for (retu = 0; retu < numRepeatX + 1; retu++)
                    {
                        SetMidBmp(FormMain.frmMain.bmpSinglePattern);
                        ScaledOffsetX = tileXo + retu * dx + hon * OffsetX % dx - dx - retu * OffsetY / dy * OffsetX;
                        ScaledOffsetY = tileYo + hon * dy + retu * OffsetY % dy - dy - hon * OffsetX / dx * OffsetY;
                        rectSrc = new Rectangle(0, 0, bmpMid.Width, bmpMid.Height);
                        rectDst = new Rectangle(ScaledOffsetX, ScaledOffsetY, bmpMid.Width, bmpMid.Height);
                        gDst.DrawImage(bmpMid, rectDst, rectSrc, GraphicsUnit.Pixel);
                    }
                }
            }
            // gDst came from Graphics.FromImage, and it is released only here, after the last tile
            // is drawn.
            gDst.Dispose();
        }
    }
}
