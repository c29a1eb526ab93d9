/*
 * Captures a handwritten signature on an Android view as strokes of points, draws them onto a
 * bitmap shown by the inherited image view, and serializes them to text. Touch events append
 * points to the current stroke, which is also held in m_signature, and draw each new line straight
 * onto pCanvas. RepaintSignature redraws everything from m_signature, including rows of package
 * and custom text drawn upside down. pBitmap and pCanvas are created lazily from the view's
 * measured size, so assigning pData only repaints once a background thread sees a nonzero width
 * and hands control back to the UI thread. CSignaturePoints converts the strokes both to a '#',
 * '|' and ':' delimited string and to a rotated binary block encoded as Base64.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Linq;
using Android.Views;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using System.IO;
using System.Threading;
using PointF = System.Drawing.PointF;
using Color = Android.Graphics.Color;
using Bitmap = Android.Graphics.Bitmap;
namespace GUILayer
{
    /// <summary>
    /// Signature pad built on PIImage; m_signature must be assigned through pData before touch
    /// input can be recorded.
    /// </summary>
    public class PISignature : PIImage
    {
        /// <summary>
        /// Represents a single signature stroke: this is a sequence of 
        /// points (represented by a list of PointF).
        /// </summary>
        public class CSegmentPoints : System.Collections.Generic.List<PointF>
        {
            /// <summary>
            /// Writes each point as X:Y followed by '|', with at most two decimals and invariant
            /// culture so the text parses the same under any device locale; (12.5, 7) and (3, 4.25)
            /// give "12.5:7|3:4.25|", and an empty stroke gives an empty string.
            /// </summary>
            public override string ToString()
            {
                var oStrBuilder = new StringBuilder();
                foreach (var pt in this)
                {
                    oStrBuilder.Append(pt.X.ToString("0.##",
System.Globalization.CultureInfo.InvariantCulture));
                    oStrBuilder.Append(":");
                    oStrBuilder.Append(pt.Y.ToString("0.##",
System.Globalization.CultureInfo.InvariantCulture));
                    oStrBuilder.Append("|");
                }
                return oStrBuilder.ToString();
            }

            public CSegmentPoints()
            {
            }

            /// <summary>
            /// Parses the format produced by ToString: empty tokens between '|' are skipped, a
            /// coordinate that fails to parse becomes 0, and a token without ':' throws
            /// IndexOutOfRangeException at sCurrXYs[1].
            /// </summary>
            public CSegmentPoints(String sSerializedContent)
            {
                foreach (var sPtSerialized in
sSerializedContent.Split(new char[] { '|' },
StringSplitOptions.RemoveEmptyEntries))
                {
                    var sCurrXYs = sPtSerialized.Split(':');
                    float fX = 0.0f;
                    float fY = 0.0f;
                    float.TryParse(sCurrXYs[0],
System.Globalization.NumberStyles.Float,
System.Globalization.CultureInfo.InvariantCulture,
out fX);
                    float.TryParse(sCurrXYs[1],
System.Globalization.NumberStyles.Float,
System.Globalization.CultureInfo.InvariantCulture,
out fY);
                    var pt = new PointF(fX, fY);
                    this.Add(pt);
                }
            }

        }


        /// <summary>
        /// Represents the whole signature: this is a sequence of CSegmentPoints.
        /// </summary>
        public class CSignaturePoints : System.Collections.Generic.List<CSegmentPoints>
        {
            /// <summary>
            /// Prefixes every stroke with '#', so two strokes give "#1:2|3:4|#5:6|"; an empty
            /// signature gives an empty string.
            /// </summary>
            public override string ToString()
            {
                var oStrBuilder = new StringBuilder();
                foreach (var Section in this)
                {
                    oStrBuilder.Append("#" + Section.ToString());
                }
                return oStrBuilder.ToString();
            }

            public CSignaturePoints()
            {
            }

            /// <summary>
            /// Null input yields an empty signature; empty '#' sections are dropped, so a stroke is
            /// only created for non-empty text.
            /// </summary>
            public CSignaturePoints(String sSerializedContent)
            {
                if (sSerializedContent != null)
                {
                    foreach (var sSectionSerialized in
sSerializedContent.Split(new char[] { '#' },
StringSplitOptions.RemoveEmptyEntries))
                    {
                        this.Add(new CSegmentPoints(sSectionSerialized));
                    }
                }
            }


            /// <summary>
            /// Builds the binary signature block. It rotates all points 90 degrees counterclockwise
            /// and stores the rotated copies back into this list, so every read changes pData and a
            /// second read rotates once more. It then pads the bounding box by 30 on each side,
            /// writes the values with BinaryWriter (little-endian ints) and returns the Base64 text
            /// in 77-character rows. An empty signature, or a stroke without points, makes the Min
            /// and Max calls throw InvalidOperationException.
            /// </summary>
            public String pTXSignature
            {
                get
                {
                    // Rotated copies go into a separate list first because changing this list
                    // while foreach enumerates it would throw.
                    List<CSegmentPoints> rotatedSegment = new List<CSegmentPoints>();
                    foreach (var segment in this)
                    {
                        CSegmentPoints temp = new CSegmentPoints();

                        // rotate each point
                        foreach (var point in segment)
                        {
                            PointF p = RotatePoint(point, 90);
                            temp.Add(p);
                        }

                        rotatedSegment.Add(temp);
                    }
                    // overwrite signature
                    this.Clear();

                    foreach (var temp in rotatedSegment)
                    {
                        this.Add(temp);
                    }


                    // Bounding box of the rotated points. Example: rotated x from -300 to -10 and
                    // y from 20 to 180 give left -330, right 20, top -10 and bottom 210 after
                    // padding, so the width is 350 and the height 220.
                    float left = this.Min(s => s.Min(p => p.X));
                    float top = this.Min(s => s.Min(p => p.Y));
                    float right = this.Max(s => s.Max(p => p.X));
                    float bottom = this.Max(s => s.Max(p => p.Y));

                    // Some borders
                    left -= 30;
                    top -= 30;
                    right += 30;
                    bottom += 30;

                    // The layout written below is: int 9, the raw bytes of "signature" in
                    // Encoding.Default with no length prefix, height, width, stroke count, then
                    // for each stroke its point count followed by the y and x of each point.
                    MemoryStream oSignatureData = new MemoryStream();
                    var w = new BinaryWriter(oSignatureData);

                    //76 Nummer=9 (signature)
                    w.Write((int)9);
                    //2+2+n 1 Len (Anzahl Buchstaben)
                    w.Write(Encoding.Default.GetBytes("signature"));
                    //4 Höhe
                    w.Write((int)(bottom - top));
                    //4 Breite
                    w.Write((int)(right - left));
                    //4 Linienzüge 
                    w.Write(this.Count);
                    foreach (var section in this)
                    {
                        w.Write(section.Count); //4 Punkte pro Linienzug 
                        foreach (var point in section)
                        {
                            // Y is measured up from the padded bottom edge and X from the padded
                            // left edge, both truncated to int; with bottom 210 and left -330, the
                            // point (-20, 150) is written as y 60 and x 310.
                            w.Write((int)(bottom - point.Y)); //4 Punkt y
                            w.Write((int)(point.X - left)); //4 Punkt x
                        }
                    }

                    System.Console.WriteLine(Encoding.UTF8.GetString(oSignatureData.ToArray()));
                    //Convert to Base64
                    String binaryString = Convert.ToBase64String(oSignatureData.ToArray());
                    //Split lines
                    String splitBinaryString = "";
                    // Each row holds up to 77 Base64 characters followed by Environment.NewLine,
                    // the last row included; 200 characters become rows of 77, 77 and 46, and the
                    // result ends with a newline.
                    int rowLen = 77;
                    while (binaryString.Length > 0)
                    {
                        splitBinaryString = splitBinaryString + binaryString.Substring(0, Math.Min(rowLen,
binaryString.Length)) +
System.Environment.NewLine;
                        if (binaryString.Length > rowLen)
                        {
                            binaryString = binaryString.Substring(rowLen);
                        }
                        else
                        {
                            binaryString = "";
                        }
                    }
                    return splitBinaryString;
                }
            }

            /// <summary>
            /// Rotates p counterclockwise by d degrees around the origin and truncates both
            /// coordinates toward zero. At 90 degrees the cosine term is only about 6e-17, so
            /// (10.7, 20.3) becomes (-20, 10).
            /// </summary>
            public PointF RotatePoint(PointF p, double d)
            {
                double rotation = d * (Math.PI / 180.0); // counterclockwise
                double cosRot = Math.Cos(rotation);
                double sinRot = Math.Sin(rotation);
                int px = (int)(cosRot * p.X - sinRot * p.Y);
                int py = (int)(sinRot * p.X + cosRot * p.Y);

                return new PointF(px, py);
            }

            /// <summary>
            /// Performs the same rotation as RotatePoint but keeps the fractional part, so (10.7,
            /// 20.3) at 90 degrees becomes roughly (-20.3, 10.7).
            /// </summary>
            public static PointF Rotate(PointF point, double angle)
            {
                angle = angle * (Math.PI / 180);
                return new PointF(Convert.ToSingle(point.X * Math.Cos(angle) - point.Y * Math.Sin(angle)),
Convert.ToSingle(point.X * Math.Sin(angle) + point.Y * Math.Cos(angle)));
            }

 
        }

        /// <summary>
        /// Information about the current signature, stored here
        /// to avoid accessing the view if possible
        /// </summary>
        private CSignaturePoints m_signature;
        /// <summary>
        /// True between a Down event and the next Up event; Move events only add points while it is
        /// set.
        /// </summary>
        private bool m_bTouchDown;
        /// <summary>
        /// Stroke currently being drawn; the same instance is added to m_signature on Down, so
        /// points appended on Move land in the signature directly.
        /// </summary>
        private CSegmentPoints m_currentSegment = new CSegmentPoints();

        /// <summary>
        /// Subscribes to the view's Touch event; m_signature stays null until pData is assigned,
        /// and touches before that throw inside pView_Touch and are only logged.
        /// </summary>
        protected PISignature(PIForm parent, View v)
            : base(parent, v)
        {
            this.pView.Touch += new EventHandler<View.TouchEventArgs>(pView_Touch);
        }

        /// <summary>
        /// When set, createCustomTextField uses 24 px text instead of 30 px.
        /// </summary>
        public bool isCipherScanner { get; set; }

        private Bitmap m_bitmap;

        /// <summary>
        /// Created on first access at the view's current measured size, so reading it before
        /// layout, while MeasuredWidth or MeasuredHeight is 0, makes Bitmap.CreateBitmap fail;
        /// RepaintWhenControlReady waits for a nonzero width for this reason. The bitmap the image
        /// view showed before is passed to BitmapHelpers.RecycleBitmap and then replaced by the new
        /// one.
        /// </summary>
        public Bitmap pBitmap
        {
            get
            {
                if (m_bitmap == null)
                {
                    //WOrkaround für BugID: 20420 / Android 4.2 - Signature doesn't work, but works with Android 4.4.4
                    Bitmap.Config config;
                    // Android versions starting with 4.2, 4.3 or 4.4 get the 32-bit ARGB_8888
                    // format; all others get ARGB_4444.
                    if (PIDevice.AndroidBuildVersion().StartsWith("4.2") ||
PIDevice.AndroidBuildVersion() == "4.3" || PIDevice.AndroidBuildVersion().StartsWith("4.3") ||
PIDevice.AndroidBuildVersion().StartsWith("4.4"))
                    {
                        config = Bitmap.Config.Argb8888;
                    }
                    else
                    {
                        config = Bitmap.Config.Argb4444;
                    }
                    m_bitmap = Bitmap.CreateBitmap(this.pView.MeasuredWidth,
this.pView.MeasuredHeight, config);
                    BitmapHelpers.RecycleBitmap(this.pImage);
                    this.pImage.SetImageBitmap(m_bitmap);
                }
                return m_bitmap;
            }
        }

        private Canvas m_canvas;

        /// <summary>
        /// m_canvas is assigned before RepaintSignature runs because RepaintSignature reads pCanvas
        /// itself; in the reverse order the getter would keep calling itself.
        /// </summary>
        public Canvas pCanvas
        {
            get
            {
                if (m_canvas == null)
                {
                    m_canvas = new Canvas(pBitmap);
                    this.RepaintSignature();
                }
                return m_canvas;
            }
        }

        /// <summary>
        /// Reading pBitmap here creates the bitmap if none exists yet; the canvas is disposed only
        /// if it was ever created.
        /// </summary>
        public void DisposeAllViews()
        {
            try
            {
                this.pBitmap.Dispose();
                if (m_canvas != null)
                {
                    m_canvas.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Records one stroke per finger-down: Down opens a new segment with the touch point, Move
        /// extends it, and Up closes it. A move is kept only when its squared distance from the
        /// last stored point exceeds 20, about 4.5 px: a move of (3, 3) gives 18 and is dropped,
        /// while (4, 3) gives 25 and is kept. Any exception, such as one from a null m_signature,
        /// is written to the console and the event is otherwise ignored.
        /// </summary>
        public void pView_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            try
            {
                switch (e.Event.Action)
                {
                    case MotionEventActions.Down:
                        m_bTouchDown = true;
                        m_currentSegment = new CSegmentPoints();
                        m_currentSegment.Add(new PointF(e.Event.GetX(), e.Event.GetY()));
                        m_signature.Add(m_currentSegment);
                        break;
                    case MotionEventActions.Up:
                        m_bTouchDown = false;
                        break;
                    case MotionEventActions.Move:
                        if (m_bTouchDown)
                        {
                            var oOldPoint = m_currentSegment.Last();
                            var x = e.Event.GetX() - oOldPoint.X;
                            var y = e.Event.GetY() - oOldPoint.Y;
                            //Nicht zu viele Punkte erfassen
                            if ((x * x + y * y) > 20.0f)
                            {
                                // The new line is drawn straight onto the canvas, from the last
                                // stored point to the current one, before that point is appended,
                                // so no full repaint is needed per move.
                                using (Paint oPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither))
                                {
                                    oPaint.StrokeWidth = 5.0f;
                                    oPaint.AntiAlias = true;
                                    oPaint.Dither = true;
                                    oPaint.Color = Android.Graphics.Color.Black;
                                    oPaint.SetStyle(Paint.Style.Stroke);
                                    oPaint.StrokeJoin = Paint.Join.Round;
                                    oPaint.StrokeCap = Paint.Cap.Round;
                                    this.pCanvas.DrawLine(m_currentSegment.Last().X,
m_currentSegment.Last().Y, e.Event.GetX(), e.Event.GetY(), oPaint);
                                }
                                m_currentSegment.Add(new PointF(e.Event.GetX(),
e.Event.GetY()));
                            }
                        }
                        break;
                }

                // Invalidating after every event makes the view redraw the updated bitmap.
                this.pView.Invalidate();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
        }


        /// <summary>
        /// Redraws the whole bitmap from m_signature. It erases the bitmap to fully transparent and
        /// draws every stroke. When psCustomText1 or psCustomText2 is non-null, it also draws the
        /// package table, the custom texts and the order texts on a canvas turned 180 degrees. With
        /// m_signature null, only the erase and the invalidate happen.
        /// </summary>
        private void RepaintSignature()
        {
            this.pBitmap.EraseColor(0x00FFFFFF);
            if (m_signature != null)
            {
                using (var paint = new Paint())
                {
                    foreach (var line in m_signature)
                    {
                        paint.StrokeWidth = 5;
                        // A point equal to PointF.Empty, which is (0, 0), counts as having no
                        // predecessor; this starts each stroke, and it also means no line is drawn
                        // from a stored point at exactly (0, 0).
                        PointF pOld = PointF.Empty;
                        foreach (var p in line)
                        {
                            if (pOld != PointF.Empty)
                            {
                                this.pCanvas.DrawLine(pOld.X, pOld.Y, p.X, p.Y, paint);
                            }
                            pOld = p;
                        }
                    }

                    if (this.psCustomText1 != null || this.psCustomText2 != null)
                    {
                        this.pCanvas.Save();
                        // Rotating by -180 degrees around the centre turns all text upside down
                        // relative to the strokes, so rows drawn near the canvas bottom here
                        // appear at the top of the screen.
                        this.pCanvas.Rotate(-180, this.pCanvas.Width / 2, this.pCanvas.Height / 2);
                        paint.TextSize = PIDevice.GetPixel(16);

                        Bitmap textField = null;

                        /* now draw all packageitems starting from the bottom. and the draw the head (typ, Anzahl, Zurück, Nicht Tauch) and append it finally on the bottom. */
                        int lineNoCounter = 1;
                        // Rows are placed upward from the bottom at y = Height - (TextSize * row +
                        // 2); with Height 600 and TextSize 48, row 1 is at 550 and row 2 at 502.
                        // Item rows take rows 1 to n, and the header takes row n + 1.
                        if (psCustomPackageItems != null && psCustomPackageItems.Count > 0)
                        {
                            //if signature will show beeing obvovio letter, this extra colums must be shown.
                            if (psCustomPackageItems.Any(c => c.pIsObvovio))
                            {
                                // If any item has pIsObvovio set, every item uses four columns at
                                // x 10, 250, 400 and 545: type, count, returned, and the exchange
                                // status, or psComment when the status is null or empty.
                                foreach (PackageItemValues packageItem in psCustomPackageItems)
                                {
                                    textField = createCustomTextField(packageItem.pTyp);
                                    this.pCanvas.DrawBitmap(textField, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pAnzahl.ToString());
                                    this.pCanvas.DrawBitmap(textField, 250, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pZurueck.ToString());
                                    this.pCanvas.DrawBitmap(textField, 400, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();

                                    string tauschStatus = "";
                                    //if tauschstatus has no value. so the signatur should show comments from gui here. this will be when - here in charsetting - there is no need for that status
                                    if (String.IsNullOrEmpty(packageItem.psTauschStatus))
                                    {
                                        tauschStatus = packageItem.psComment;
                                    }
                                    else
                                    {
                                        tauschStatus = packageItem.psTauschStatus;
                                    }

                                    this.pCanvas.DrawBitmap(createCustomTextField(tauschStatus), 545, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    lineNoCounter++;
                                }

                                //star from the head now.
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Typ", languageCode));
                                // The header row sits directly above the last item row; its fourth
                                // label is drawn at x 554 rather than 545.
                                this.pCanvas.DrawBitmap(textField, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Number", languageCode));
                                this.pCanvas.DrawBitmap(textField, 250, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Reject", languageCode));
                                this.pCanvas.DrawBitmap(textField, 400, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Package_Reason_short", languageCode));
                                this.pCanvas.DrawBitmap(textField, 554, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                            }
                            else
                            {
                                // Otherwise five columns at x 10, 250, 400, 545 and 710 show the
                                // type, count, returned count, no-exchange count and exchange
                                // status; a null status is drawn as empty text.
                                foreach (PackageItemValues packageItem in psCustomPackageItems)
                                {
                                    textField = createCustomTextField(packageItem.pTyp);
                                    this.pCanvas.DrawBitmap(textField, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pAnzahl.ToString());
                                    this.pCanvas.DrawBitmap(textField, 250, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pZurueck.ToString());
                                    this.pCanvas.DrawBitmap(textField, 400, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pNichtTausch.ToString());
                                    this.pCanvas.DrawBitmap(createCustomTextField(packageItem.pNichtTausch.ToString()), 545, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    textField = createCustomTextField(packageItem.pNichtTausch.ToString());
                                    this.pCanvas.DrawBitmap(createCustomTextField(("" + packageItem.psTauschStatus)), 710, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                    textField.Recycle();
                                    lineNoCounter++;
                                }

                                //star from the head now.
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Typ", languageCode));
                                this.pCanvas.DrawBitmap(textField, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Number", languageCode));
                                this.pCanvas.DrawBitmap(textField, 250, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Reject", languageCode));
                                this.pCanvas.DrawBitmap(textField, 400, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_NoExchange", languageCode));
                                this.pCanvas.DrawBitmap(textField, 545, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                                textField = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Package_Reason_short", languageCode));
                                this.pCanvas.DrawBitmap(textField, 710, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                                textField.Recycle();
                            }

                            // After the loops, textField refers to the last header bitmap; a
                            // failure while disposing it only clears the reference.
                            try
                            {
                                textField.Dispose();
                            }
                            catch (Exception)
                            {
                                textField = null;
                            }
                        }
                        // Forces a garbage collection and logs total managed memory once the table
                        // bitmaps have been drawn.
                        GC.Collect();
                        Console.WriteLine("Memory PISignature" + GC.GetTotalMemory(true));
                        // Leaves one empty row between the table header and the custom texts.
                        lineNoCounter++;



                        // Custom texts 1 to 5 follow upward, each non-empty one taking the next
                        // row; texts 3 to 5 are only drawn when text 1 or 2 is non-null, since
                        // that condition gates this whole block.
                        if (!String.IsNullOrEmpty(this.psCustomText1))
                        {
                            this.pCanvas.DrawText(this.psCustomText1, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                            lineNoCounter ++;
                        }

                        if (!String.IsNullOrEmpty(this.psCustomText2))
                        {
                            this.pCanvas.DrawText(this.psCustomText2, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                            lineNoCounter ++;
                        }

                        if (!String.IsNullOrEmpty(this.psCustomText3))
                        {
                            this.pCanvas.DrawText(this.psCustomText3, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                            lineNoCounter ++;
                        }

                        if (!String.IsNullOrEmpty(this.psCustomText4))
                        {
                            this.pCanvas.DrawText(this.psCustomText4, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                            lineNoCounter++;
                        }

                        if (!String.IsNullOrEmpty(this.psCustomText5))
                        {
                            this.pCanvas.DrawText(this.psCustomText5, 10, (this.pCanvas.Height) - (paint.TextSize * lineNoCounter + 2), paint);
                        }


                        int orderLineNoCounter = 1;
                        if(pxlOrdersText != null && pxlOrdersText.Count > 0)
                        {
                            foreach (String sCurrText in this.pxlOrdersText)
                            {
                                // The two Height terms cancel, so order lines are placed from the
                                // top of the rotated canvas at y = TextSize * n + 2, which appears
                                // at the bottom of the screen.
                                this.pCanvas.DrawText(sCurrText, 10, this.pCanvas.Height + (paint.TextSize * orderLineNoCounter + 2) - this.pCanvas.Height, paint);
                                orderLineNoCounter ++;
                            }
                        }
                        
                        // Restore undoes the 180-degree rotation, so later touch drawing on the
                        // same canvas uses unrotated coordinates.
                        this.pCanvas.Restore();
                    }
                }
            }
            this.pView.Invalidate();
        }

        /// <summary>
        /// Looks a string up through a new PIResourceStrings instance on every call; the table
        /// headers use GetStringResForLanguage with languageCode instead.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings o = new PIResourceStrings();
            return o.GetStringResource(res);
        }

        /// <summary>
        /// Lines drawn from the top of the rotated canvas by RepaintSignature; null or an empty
        /// list draws none.
        /// </summary>
        public System.Collections.Generic.List<string> pxlOrdersText { get; set; }

        public string psCustomText1 { get; set; }
        public string psCustomText2 { get; set; }

        public string psCustomText3 { get; set; }

        public string psCustomText4 { get; set; }

        public string psCustomText5 { get; set; }

        /// <summary>
        /// Rows of the table drawn under the signature; null or an empty list skips both the rows
        /// and the header.
        /// </summary>
        public List<PackageItemValues> psCustomPackageItems { get; set; }

        /// <summary>
        /// Language passed to PIResourceStrings.GetStringResForLanguage for the table headers.
        /// </summary>
        public string languageCode { get; set; }

        /// <summary>
        /// Renders text to a bitmap through an off-screen TextView laid out at 820 by 100 pixels,
        /// in black, at 24 px when isCipherScanner is set and 30 px otherwise. The bitmap comes
        /// from the view's drawing cache; RepaintSignature recycles it after drawing.
        /// </summary>
        public Bitmap createCustomTextField(string text)
        {
            TextView textView = new TextView(this.pView.Context);
            textView.Layout(0, 0, 820, 100);
            if (isCipherScanner)
            {
                textView.SetTextSize(Android.Util.ComplexUnitType.Px, 24);
            }
            else
            {
                textView.SetTextSize(Android.Util.ComplexUnitType.Px, 30);
            }
            textView.SetTextColor(Color.Black);

            textView.Text = text;
            textView.DrawingCacheEnabled = true;
            return textView.GetDrawingCache(true);
        }

        /// <summary>
        /// Clears the current drawing
        /// </summary>
        public void Clear()
        {
            // Requires pData to have been assigned, because calling Clear on a null m_signature
            // throws; the list is emptied in place, so a caller holding pData also sees it empty.
            m_signature.Clear();
            this.pBitmap.EraseColor(0x00FFFFFF);
            this.RepaintSignature();
            this.pView.Invalidate();
        }

        /// <summary>
        /// The getter returns the live list that touch input keeps appending to. The setter keeps
        /// the given instance, so later strokes are added to the caller's object, and it schedules
        /// a repaint. After null is assigned, a repaint only erases the bitmap, and later touches
        /// throw inside pView_Touch and are only logged.
        /// </summary>
        public CSignaturePoints pData
        {
            get
            {
                return m_signature;
            }
            set
            {
                m_signature = value;
                this.RepaintWhenControlReady();
            }
        }

        /// <summary>
        /// Polls every 10 ms on a below-normal-priority background thread until the view has a
        /// measured width, then runs RepaintSignature on the UI thread through pForm.RunOnUiThread,
        /// because pBitmap needs a laid-out size and Android views may only be changed on the UI
        /// thread.
        /// </summary>
        private void RepaintWhenControlReady()
        {
            new Thread(delegate (object z)
            {
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
                while (this.pView.MeasuredWidth == 0)
                {
                    Thread.Sleep(10);
                }
                pForm.RunOnUiThread(() => RepaintSignature());
            }).Start();
        }
    }
}
