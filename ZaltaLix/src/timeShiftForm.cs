// -*- coding: utf-8-with-signature-dos; -*-
using System;
using System.Reflection;
using System.Windows.Forms;


namespace ZaltaLix {
    public partial class TimeShiftForm : Form {
        protected ViewerConfig config;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_config">コンフィグ</param>
        public TimeShiftForm(ref ViewerConfig _config){
            // Only the tooltip and accessible name are set here, and the bar keeps its designer
            // default of 0 until SetValue is called. Any exception is reported through ErrMsg
            // instead of reaching the caller.
            try {
                InitializeComponent();
                config = _config;
                                
                //スライドバーのチップヘルプの設定
                {
                    // A negative ShiftSpan is labelled as earlier (早い), a positive one as later
                    // (遅い), and zero gets no direction; the absolute value is shown, so -1.5 gives
                    // "1.5秒早い".
                    if(config.ShiftSpan.Value < 0){
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒早い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒早い");
                    } else if(config.ShiftSpan.Value > 0){
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒遅い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒遅い");
                    } else {
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒");
                    }
                }
            } catch(Exception e){
                SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }


        #region メソッド


        public void SetValue(){
            try {
                // The bar counts half-second steps with the sign reversed, so later shifts sit
                // toward the left "遅" label: a ShiftSpan of 1.5 gives -3. The int cast truncates
                // toward zero, so 0.3 gives -0.6 and then 0.
                int v = (int)(config.ShiftSpan.Value * -2);
                // With Minimum -10 and the TrackBar default Maximum of 10, the bar covers -5 to +5
                // seconds. A shift outside that range leaves the bar where it was, while the
                // tooltip below still reports the config value.
                if(v >= timeShiftBar.Minimum && v <= timeShiftBar.Maximum){
                    timeShiftBar.Value = v;
                }

                //スライドバーのチップヘルプの設定
                {
                    if(config.ShiftSpan.Value < 0){
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒早い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒早い");
                    } else if(config.ShiftSpan.Value > 0){
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒遅い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒遅い");
                    } else {
                        timeShiftBar.AccessibleName = Math.Abs(config.ShiftSpan.Value).ToString() + "秒";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(config.ShiftSpan.Value).ToString() + "秒");
                    }
                }
            } catch(Exception e){
                SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }


        #endregion //メソッド


        #region イベントハンドラ


        private void timeShiftBar_Scroll(object sender, EventArgs e) {
            try {
                // This reverses the mapping in SetValue: a bar value of -3 becomes 1.5 seconds,
                // and a bar value of 4 becomes -2.
                double value = timeShiftBar.Value / -2.0;
                config.ShiftSpan = new SeldaVex.TimeSpan(value);
                
                //スライドバーのチップヘルプの設定
                {
                    // The branch is chosen from the stored ShiftSpan, but the text is built from
                    // the local value read off the bar.
                    if(config.ShiftSpan.Value < 0){
                        timeShiftBar.AccessibleName = Math.Abs(value).ToString() + "秒早い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(value).ToString() + "秒早い");
                    } else if(config.ShiftSpan.Value > 0){
                        timeShiftBar.AccessibleName = Math.Abs(value).ToString() + "秒遅い";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(value).ToString() + "秒遅い");
                    } else {
                        timeShiftBar.AccessibleName = Math.Abs(value).ToString() + "秒";
                        toolTip.SetToolTip(timeShiftBar, Math.Abs(value).ToString() + "秒");
                    }
                }
            } catch(Exception err){
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        //ショートカット処理
        private void This_KeyDown(object sender, KeyEventArgs e) {
            try {
                // The bar's key events are raised again as the form's own KeyDown, so handlers
                // attached to the form still see shortcuts while the bar has focus.
                OnKeyDown(e);
            } catch(Exception ex){
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        //キーアップ取得
        private void This_KeyUp(object sender, KeyEventArgs e) {
            try {
                // Key releases are forwarded the same way, so the form's KeyUp handlers see them
                // while the bar has focus.
                OnKeyUp(e);
            } catch(Exception ex){
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        //デアクティブ
        private void TimeShiftForm_Deactivate(object sender, EventArgs e) {
            try {
                // The form is hidden, not closed, so the same instance and its config can be shown
                // again; this makes losing focus dismiss the borderless popup.
                Hide();
            } catch(Exception ex){
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }


        #endregion //イベントハンドラ
    }
}
