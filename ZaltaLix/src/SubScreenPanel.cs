/*
 * Hosts a sign image from an Assistant and sizes itself to the image's shape. Initialize stores
 * the assistant and shows its menu image. ShowMenuImage shrinks the panel to the image's
 * height-to-width ratio, swaps the background and reports SignPlayed. AspectRatio reports the
 * current ratio, and WndProc forwards one custom window message to the assistant.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SyveRex;

namespace ZaltaLix
{
    public class SubScreenPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// WndProc compares incoming message numbers with this value and passes a match's LParam to
        /// OnSignEvent.
        /// </summary>
        public const int SIGN_COMPLETE_WINDOW_MSG = 13312;

        public SubScreenPanel()
        {
        }

        #region Properties

        public double AspectRatio
        {
            get
            {
                try
                {
                    // With no assistant or no sign events, the ratio falls back to 1, the same
                    // value returned after an exception.
                    if ((this.assistant != null) && (this.assistant.SignEvents.Count > 0))
                    {
                        Image image = this.assistant.MenuSignImage;

                        // While a sign plays, the ratio comes from the event at LastSignIndex, and
                        // the fetched image is disposed unused.
                        if (this.assistant.IsPlayingSign)
                        {
                            if (image != null)
                                image.Dispose();

                            return this.assistant.SignEvents[this.assistant.LastSignIndex].AspectRatio;
                        }
                        else if (image != null)
                        {
                            // Height over width, so an image 300 high and 400 wide gives 0.75.
                            double d = (double)image.Height / image.Width;
                            image.Dispose();

                            return d;
                        }
                    }

                    return 1;
                }
                catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }

                return 1;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// ShowMenuImage and WndProc use the stored assistant without a null check, so this should
        /// run first.
        /// </summary>
        public void Initialize(Assistant _assistant)
        {
            try
            {
                this.assistant = _assistant;

                if (this.assistant != null)
                    this.ShowMenuImage();
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        public void ShowMenuImage()
        {
            try
            {
                Image image = this.assistant.MenuSignImage;

                if (image == null)
                    this.BackgroundImage = null;
                else
                {
                    int nWidth = this.Width;
                    int nHeight = this.Height;

                    // A zero or negative panel size falls back to the image's own size.
                    if (nWidth <= 0)
                        nWidth = image.Width;

                    if (nHeight <= 0)
                        nHeight = image.Height;

                    double dRatio = (double)image.Height / image.Width;

                    if (dRatio > 0)
                    {
                        // Keeps one side and trims the other to the ratio. For a 200×100 panel and
                        // ratio 1, 0.5 < 1, so the width becomes 100 and the panel ends at
                        // 100×100.
                        if (((double)nHeight / nWidth) < dRatio)
                            nWidth = (int)(nHeight / dRatio);
                        else
                            nHeight = (int)(nWidth * dRatio);

                        this.Width = nWidth;
                        this.Height = nHeight;

                        // The old background is held until the new image is set, then disposed.
                        Image tmpImg = this.BackgroundImage;
                        this.BackgroundImage = image;

                        if (tmpImg != null)
                            tmpImg.Dispose();
                    }

                    // Runs whenever an image was fetched, even when a non-positive ratio left the
                    // panel unchanged.
                    this.assistant.SignPlayed();
                }
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion

        #region Events

        protected override void WndProc(ref Message m)
        {
            try
            {
                // Base handling runs before the custom message is forwarded.
                base.WndProc(ref m);

                if (m.Msg == SIGN_COMPLETE_WINDOW_MSG)
                {
                    this.assistant.OnSignEvent(m.LParam);
                }
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion

        private Assistant assistant;
    }
}
