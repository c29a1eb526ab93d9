/*
 * Draws custom text into an off-screen bitmap sized to the device display. The constructor gives
 * the view the display's width and height, and pBitmap and pCanvas create a bitmap of that size
 * and a canvas on it the first time they are read. RepaintSignature clears the bitmap and then, if
 * custom text 1 or 2 is set, draws upside down a fixed caption, a table of package items with a
 * localized header row, the custom texts and the order texts. Each table cell is rendered by
 * turning a throwaway TextView's drawing cache into a bitmap, which is then drawn onto the canvas.
 */
using System.Timers;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using System.Collections.Generic;

namespace GUILayer
{
  public class PIAutoSignature : PIImage 
	{
    /// <summary>
    /// Created on the first read of pBitmap and kept from then on; m_canvas draws onto it.
    /// </summary>
    private Bitmap m_bitmap = null;
    private Canvas m_canvas = null;
    public List<string> pxlOrdersText { get; set; }
    public string psCustomText1 { get; set; }
    public string psCustomText2 { get; set; }
    public string psCustomText3 { get; set; }
    public List<PackageItemValues> psCustomPackageItems { get; set;}
    public string languageCode { get; set; }

		public PIAutoSignature(PIForm parent, View v)
      : base(parent, v)
		{
      Display deviceWindowSize = parent.m_form.Window.WindowManager.DefaultDisplay;
      // pBitmap later reads these LayoutParameters for its size, so the bitmap matches the
      // display.
      this.pView.LayoutParameters = new ViewGroup.LayoutParams(deviceWindowSize.Width,deviceWindowSize.Height);
      this.pView.RequestLayout();
    }

    public Bitmap pBitmap {
      get {
        if (m_bitmap == null) {
          Bitmap.Config config;
          // Version strings starting with 4.2, 4.3 or 4.4 get 32-bit ARGB_8888, and all others get
          // 16-bit ARGB_4444.
          if (PIDevice.AndroidBuildVersion().StartsWith("4.2") || PIDevice.AndroidBuildVersion() == "4.3" || PIDevice.AndroidBuildVersion().StartsWith("4.3") || PIDevice.AndroidBuildVersion().StartsWith("4.4"))
          {
            config = Bitmap.Config.Argb8888;
          } else {
            config = Bitmap.Config.Argb4444;
          }

          m_bitmap = Bitmap.CreateBitmap (this.pView.LayoutParameters.Width, this.pView.LayoutParameters.Height, config);
				}
				return m_bitmap;
			}
		}

		public Canvas pCanvas {
			get {
        if (m_canvas == null) {
          // Reading pBitmap here creates the bitmap first if needed, so the canvas always wraps
          // m_bitmap.
          m_canvas = new Canvas( this.pBitmap);
				}
				return m_canvas;
			}
		}

		/// <summary>
		/// Reading the properties here creates the objects first if they do not yet exist; the
		/// canvas goes first, as it draws onto the bitmap.
		/// </summary>
		public void DisposeAllViews() {
			pCanvas.Dispose ();
			pBitmap.Dispose ();
		}

    public void RepaintSignature()
    {
      // 0x00FFFFFF has a zero alpha byte, so the erase leaves every pixel fully transparent.
      this.pBitmap.EraseColor (0x00FFFFFF);

      using (Paint paint = new Paint ()) {
        // Only the erase happens unless custom text 1 or 2 is set; custom text 3 or order texts on
        // their own draw nothing.
        if (psCustomText1 != null ||  psCustomText2 != null)
        {
          pCanvas.Save();
          // Everything drawn until Restore is turned 180° about the canvas centre; Save and
          // Restore keep the rotation from outlasting this block.
          pCanvas.Rotate(-180, pCanvas.Width / 2, pCanvas.Height / 2);
          var bitmap = default(Bitmap);
          bitmap = createCustomTextField("Unterschrift auf Beleg");
          pCanvas.DrawBitmap(bitmap, 50, pCanvas.Height/2, paint);
          int lineNumber = 1;
          


          if (psCustomPackageItems != null && psCustomPackageItems.Count > 0)
          {
            foreach (PackageItemValues pItem in psCustomPackageItems)
            {
              bitmap = createCustomTextField(pItem.pTyp);
              // A row's y is Height − (TextSize × lineNumber + 2); with TextSize 12 on a 900 px
              // canvas, row 1 lands at 886 and row 2 at 874. The columns sit at x 10, 250, 400 and
              // 545.
              pCanvas.DrawBitmap(bitmap, 10, ( pCanvas.Height-( paint.TextSize * lineNumber + 2)), paint);
              
              bitmap = createCustomTextField(pItem.pAnzahl.ToString());
              pCanvas.DrawBitmap(bitmap, 250, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);

              bitmap = createCustomTextField(pItem.pZurueck.ToString());
              pCanvas.DrawBitmap(bitmap, 400, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);

              bitmap = createCustomTextField(pItem.pNichtTausch.ToString());
              pCanvas.DrawBitmap(createCustomTextField(pItem.pNichtTausch.ToString()), 545, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);
              lineNumber++;
            }

            // The localized header row goes one line past the last item, in the language set by
            // languageCode.
            bitmap = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Typ",languageCode));
            pCanvas.DrawBitmap(bitmap, 10, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);
              
            bitmap = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Number",languageCode));
            pCanvas.DrawBitmap(bitmap, 250, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);

            bitmap = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_Reject",languageCode));
            pCanvas.DrawBitmap(bitmap, 400, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);

            bitmap = createCustomTextField(PIResourceStrings.GetStringResForLanguage("Signature_NoExchange",languageCode));
            pCanvas.DrawBitmap(bitmap, 545, pCanvas.Height-(paint.TextSize * lineNumber + 2), paint);
          }

          // Disposes the most recently created text bitmap, then forces a collection and logs the
          // total memory once that collection has finished.
          bitmap.Dispose();
          System.GC.Collect(); 
          System.Console.WriteLine("Memory" + System.GC.GetTotalMemory(true)); 
          lineNumber++;

          int lineOffset = 2;

          // Each custom text that is set takes the next line, so a null text leaves no gap.
          if (psCustomText1 != null) {
            pCanvas.DrawText(psCustomText1, 10, ( pCanvas.Height-(paint.TextSize *lineNumber  +lineOffset)), paint);
            lineNumber += 1;
          }

          if (psCustomText2 != null) {
            pCanvas.DrawText(psCustomText2, 10,  ( pCanvas.Height-(paint.TextSize *lineNumber  +lineOffset)), paint);
            lineNumber += 1;
          }

          if (psCustomText3 != null) {
            pCanvas.DrawText(psCustomText3, 10,  ( pCanvas.Height-(paint.TextSize *lineNumber  +lineOffset)), paint);
          }
          if (pxlOrdersText != null && pxlOrdersText.Count > 0)
          {
            int lNumber = 1;
            foreach (string text in pxlOrdersText)
            {
              // The Height terms cancel and leave y = TextSize × lNumber + 2, so order lines are
              // laid out from the canvas top, while the other rows count up from the bottom.
              pCanvas.DrawText(text, 10, pCanvas.Height + (paint.TextSize * lNumber + lineOffset) - pCanvas.Height, paint);
              lNumber ++;
            }
          }
          pCanvas.Restore();
        }
      };

      this.pView.Invalidate ();
    }

    public string GetRes(string res)
    {
      PIResourceStrings lRes = new PIResourceStrings();
      return lRes.GetStringResource(res);
    }

    public Bitmap createWaterMark(string text)
    {
      CustomRotatedTextView textView = new CustomRotatedTextView(pView.Context);
      // The bounds are set directly because the view is never added to a parent; the 45° rotation
      // in CustomRotatedTextView tilts the 70 px text within these bounds.
      textView.Layout(-200, 0, 720, 900);
      textView.SetTextSize(Android.Util.ComplexUnitType.Px,70);
      textView.SetTextColor(Color.Black);
      textView.Text = text;
      textView.DrawingCacheEnabled = true;
      return textView.GetDrawingCache(true);
    }

    public Bitmap createCustomTextField(string text)
    {
      TextView textView = new TextView(pView.Context);
      // The view is not added to a parent, so Layout sets its 820×100 bounds directly before the
      // drawing cache is built from it.
      textView.Layout(0, 0, 820, 100);
      textView.SetTextSize(Android.Util.ComplexUnitType.Px,30);
      textView.SetTextColor(Color.Black);
      textView.Text = text;
      textView.DrawingCacheEnabled = true;
      return textView.GetDrawingCache(true);
    }

    public void Clear() {
  
      // RepaintSignature erases and invalidates again itself, so the result is the same as calling
      // it directly.
      this.pBitmap.EraseColor (0x00FFFFFF);
      
      RepaintSignature ();
      this.pView.Invalidate ();
    }

    /// <summary>
    /// A background thread polls every 10 ms until the view has a measured width, then posts the
    /// repaint to the UI thread, because Android views may only be touched there.
    /// </summary>
    void RepaintWhenControlReady() {
      new System.Threading.Thread (new System.Threading.ParameterizedThreadStart (
        (object z) => {
          System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
          while (this.pView.MeasuredWidth == 0) {
            System.Threading.Thread.Sleep (10);
          }
          this.pForm.RunOnUiThread (() => {
            RepaintSignature();
          });
        }
      )).Start ();
    }
	}

  public class CustomRotatedTextView : TextView
  {
    public CustomRotatedTextView(Android.Content.Context context)
      : base(context)
    {
    }

    protected override void OnDraw(Android.Graphics.Canvas canvas)
    {
      // The canvas is rotated 45° about its origin before the text is drawn.
      canvas.Rotate(45);
      base.OnDraw(canvas);
    }
  }
}
