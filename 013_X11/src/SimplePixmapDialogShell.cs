/*
 * Shows a dialog that draws random coloured lines on an offscreen X11 image and copies that image
 * into a second image widget. The static Run creates the dialog, builds its children and then
 * blocks in the instance Run. The instance Run registers the shell, sets its icon and title, lays
 * it out, realizes it and pumps events until DefaultClose sets _done. Both button handlers share
 * the fields _graphicImage, _imageTest, _imageCopy and _randomizer, which BuildWidgetHierarchy
 * assigns, so the handlers only work after it has run.
 */
namespace X11
{
    using Xrw;
    using System;
    using System.Drawing;

    public partial class SimplePixmapDialogShell : XrwDialogShell
    {
        public static void Run(XrwApplicationShell parent)
        {
            SimplePixmapDialogShell dialog;
            Point pos = new Point(-1, -1);
            Size size = new Size(427, 284);

            dialog = new SimplePixmapDialogShell(parent, ref pos, ref size, "Simple drawing on image sample");
            // The children must exist before Run, because Run computes the layout and realizes the
            // shell.
            dialog.BuildWidgetHierarchy();
            dialog.Run();
        }

        private void BuildWidgetHierarchy()
        {
            XrwBox vbox;
            XrwCommand randomLineButton;
            XrwCommand copyButton;

            vbox = XrwBox.NewVBoxGadget(this);
            AddChild(vbox);

            // this button can expand to full width so we can detect if we need to do anything in window event
            randomLineButton = XrwCommand.NewCommandWidget(vbox, "Draw reandom line on image.");
            randomLineButton.ExpandToAvailableWidth = true;
            randomLineButton.HorzTextAlign = 0.5f;
            vbox.AddChild(randomLineButton);
            randomLineButton.Clicked += (source) =>
            {
                // Clicks before the image widget and its pixmap exist do nothing.
                if (_imageTest == null || _graphicImage.ImagePixmap == IntPtr.Zero)
                {
                    return;
                }

                // Random.Next excludes its upper bound, so for the 420x110 image the x values fall
                // in 10..409 and the y values in 10..99, keeping each line at least 10 pixels
                // inside the edges.
                _graphicImage.Surface.DrawLine(_imageTest.GC,
                    _randomizer.Next(10, _graphicImage.Width - 10),
                    _randomizer.Next(10, _graphicImage.Height - 10),
                    _randomizer.Next(10, _graphicImage.Width - 10),
                    _randomizer.Next(10, _graphicImage.Height - 10),
                    TColor.FromName(RandomColor().ToString()));

                // The line is drawn into the pixmap only, so the widget must be redrawn to show
                // it.
                _imageTest.InvokeRedraw(_imageTest.AsXrwICompositeChildWrapper);
            };

            // this button can expand to full width so we can detect if we need to do anything in window event
            copyButton = XrwCommand.NewCommandWidget(vbox, "Copy current image.");
            copyButton.ExpandToAvailableWidth = true;
            copyButton.HorzTextAlign = 0.5f;
            vbox.AddChild(copyButton);
            copyButton.Clicked += (source) =>
            {
                bool relayout;

                if (_imageTest == null || _graphicImage.ImagePixmap == IntPtr.Zero || _imageCopy == null)
                {
                    return;
                }

                relayout = false;

                // The first copy fills a widget that had no bitmap before, so only that copy needs
                // a layout pass.
                if (_imageCopy.Bitmap == null)
                {
                    relayout = true;
                }

                // If the bitmap cannot be read, the handler stops before changing the copy widget.
                Bitmap bm = _graphicImage.GetBitmap();

                if (bm == null)
                {
                    return;
                }

                // The new graphic takes the copy widget's own display, screen, colormap and depth,
                // not those of the source image.
                _imageCopy.SetBitmap(new X11Graphic(_imageCopy.Surface.Display, _imageCopy.Surface.ScreenNumber, _imageCopy.Surface.Colormap, _imageCopy.Surface.Depth, bm), false);

                if (relayout)
                {
                    // The parent recomputes its child positions and sizes so the newly filled
                    // widget gets its space.
                    _imageCopy.Parent.CalculateChildLayout(_imageCopy.AssignedPosition, _imageCopy.AssignedSize);
                }
                _imageCopy.InvokeRedraw(_imageCopy.AsXrwICompositeChildWrapper);
            };

            // create drawable X11 image
            _graphicImage = new X11Image(vbox.Surface.Display, vbox.Surface.ScreenNumber, vbox.Surface.Colormap, vbox.Surface.Depth, 420, 110);
            // image widget is expanding to full width but not height
            _imageTest = XrwImage.NewImageWidget(vbox, _graphicImage, false);
            _imageTest.ExpandToAvailableWidth = true;
            _imageTest.BorderColor = _imageTest.BackgroundBrush.MedianColor;
            _imageTest.BorderWidth = 2;
            vbox.AddChild(_imageTest);
            // fill drawing surface with light-red color
            _graphicImage.Surface.FillRectangle(_imageTest.GC, new Rectangle(0, 0, _graphicImage.Width, _graphicImage.Height), TColor.FromRGB(255, 128, 128));

            // image widget is expanding to full width but not height
            _imageCopy = XrwImage.NewImageWidget(vbox, null, false);
            _imageCopy.ExpandToAvailableWidth = true;
            _imageCopy.BorderColor = _imageCopy.BackgroundBrush.MedianColor;
            _imageCopy.BorderWidth = 2;
            vbox.AddChild(_imageCopy);
        }

        private System.Windows.Media.Color RandomColor()
        {
            return System.Windows.Media.Color.FromRgb((byte)_randomizer.Next(0, 255), (byte)_randomizer.Next(0, 255), (byte)_randomizer.Next(0, 255));
        }

        public void Run()
        {
            // Without an application shell, the failure is only logged.
            if (ApplicationShell != null)
            {
                ApplicationShell.AddTransientShell(this);
            }
            else
            {
                SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::InitializeMessageBoxResources () Failed to determinre application shell!");
            }

            SetWmShellIcon(ApplicationShell.AppIconFilePath);
            X11lib.XSetWMName(_surface.Display, _surface.Drawable, _title);

            // required so that shell is totally configured before realize
            CalculateChildLayout(AssignedPosition, AssignedSize);

            Realize();

            // This loop keeps Run blocking until DefaultClose sets _done, and each pass handles
            // events through the application shell.
            while (_done == false)
            {
                ApplicationShell.DoEvent();
            }
        }

        public override bool DefaultClose()
        {
            // Setting _done here ends the event loop in Run, which then returns.
            _done = true;
            return base.DefaultClose();
        }

        private void HandleDialogClose(XrwRectObj source, XrwClientMessageEvent e)
        {
            // Closing goes through DefaultClose, so the event loop in Run stops as well.
            DefaultClose();
            e.Result = 0; // 0 means evnt not handled, 1 means event handled
        }
    }
}
