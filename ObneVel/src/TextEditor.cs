/*
 * A TextBox that reports user edits to a DataManager. Once Initialize binds a manager, each text
 * change asks it to add a memento unless IsForbiddenAddMemento is set, and leaving the box asks it
 * to select the edit control. Before Initialize no handlers are attached, so the box never touches
 * the manager. Each member catches its own exceptions and passes them to SyveRex.ErrMsg.Show with
 * the executing assembly and method.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ObneVel
{
    public class TextEditor : TextBox
    {
        #region//////////////////////////////////////////////////////////////  
        #region Properties

        protected DataManager dataManager;

        /// <summary>
        /// When true, text changes add no memento, so a caller can set Text without recording an
        /// undo step.
        /// </summary>
        protected bool isForbiddenAddMemento;
        public bool IsForbiddenAddMemento
        {
            get {
                try
                {
                    return isForbiddenAddMemento;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set {
                try
                {
                    isForbiddenAddMemento = value;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        #endregion
        #endregion//////////////////////////////////////////////////////////////    
        #region//////////////////////////////////////////////////////////////  
        #region methods

        public void Initialize(DataManager _dataManager)
        {
            try
            {
                // A non-null manager means handlers were already attached; detaching them first
                // keeps a second Initialize from subscribing twice, which would add two mementos
                // per change.
                if (dataManager != null)
                {
                    TextChanged -= new EventHandler(This_TextChanged);
                    Leave -= new EventHandler(This_Leave);
                }

                // The new manager replaces the old one, and later events go only to it.
                dataManager = _dataManager;
                TextChanged += new EventHandler(This_TextChanged);
                Leave += new EventHandler(This_Leave);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #endregion//////////////////////////////////////////////////////////////    
        #region//////////////////////////////////////////////////////////////
        #region window events

        public void This_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads the field directly, so the flag's value at the moment of the change
                // decides.
                if (!isForbiddenAddMemento)
                {
                    dataManager.AddMemento();
                }
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void This_Leave(object sender, EventArgs e)
        {
            try
            {
                // Runs on every loss of focus, whether or not the text changed.
                dataManager.SelectEditControl();
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #endregion
    }
}
