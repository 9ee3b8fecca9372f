/*
 * Prints an array of bitmaps as a preview and then on the printer, one bitmap per page.
 * ShowPrinterSetup must succeed first: it fills ImageRect, and PrintStart does nothing while
 * ImageRect is still empty. PrintStart shares the image array and the pagecount page counter with
 * the PrintPage handler, which draws the next page each time it is called.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace EasyWriter_6
{
    class Print_class
    {
        Bitmap[] PrintImage;
        PrintDocument pd = new PrintDocument();
        public Rectangle ImageRect = new Rectangle();
        /// <summary>
        /// Counts the pages still to draw, and the handler draws image Length minus pagecount.
        /// </summary>
        int pagecount = 1;
        public Print_class()
        {
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
        }
        ~Print_class()
        {
            pd.Dispose();
            if (PrintImage != null)
            {
                for (int i = 0; i < PrintImage.Length; i++) PrintImage[i].Dispose();
            }
        }

        public void SetLandscape(bool landscape)
        {
            pd.DefaultPageSettings.Landscape = landscape;
        }

        public bool ShowPrinterSetup()
        {
            PrintDialog pdialog = new PrintDialog();
            pdialog.Document = pd;
            if (pdialog.ShowDialog() == DialogResult.Cancel) return false;
            ImageRect = pdialog.PrinterSettings.DefaultPageSettings.Bounds;
            return true;

        }
        public void PrintStart(Bitmap[] image)
        {
            if (ImageRect == new Rectangle()) return;
            PrintImage = image;
            if (PrintImage == null) return;

            PrintPreviewDialog pd1 = new PrintPreviewDialog();

            pd1.Document = pd;
            pagecount = PrintImage.Length;
            // Mono's PrintDialog leaves a PrintControllerWithStatusDialog on pd, and Mono's preview
            // then prints through it to the printer and shows no page: it previews from the plain one.
            PrintController printcontroller = pd.PrintController;
            pd.PrintController = new StandardPrintController();
            pd1.ShowDialog();
            pd.PrintController = printcontroller;
            // The preview runs the handler through every page and leaves the counter at zero, so
            // this restarts the real print at the first image.
            pagecount = PrintImage.Length;
            if (pd1.DialogResult == DialogResult.Cancel) return;
            pd.Print();
            pd.Dispose();
            // Once printed, the bitmaps are disposed here, so the caller must not use them
            // afterwards.
            for (int i = 0; i < PrintImage.Length; i++) PrintImage[i].Dispose();
        }

        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (pagecount == 0) pagecount = PrintImage.Length;
            e.Graphics.DrawImage(PrintImage[PrintImage.Length-pagecount], 0, 0);
            // With three images, pagecount goes 3, 2, 1 and draws images 0, 1, 2, asking for more
            // pages after the first two only.
            if (pagecount-- > 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

    }
}
