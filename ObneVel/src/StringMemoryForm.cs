/*
 * Shows ten numbered string slots and lets the user edit a slot in a dialog, register the current
 * selection into a slot, or insert a slot's text, with the last two carried out by the
 * DataManager. Slot contents arrive through SetStringMemories, and edits go back through
 * dataManager.SetStringMemories. A 100 ms timer keeps re-evaluating which buttons are enabled. A
 * user close only hides the form, so the same instance stays alive for later display.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using SyveRex;

using System.Reflection;

namespace ObneVel {
	public partial class StringMemoryForm : Form {
		private DataManager dataManager;
		/// <summary>
		/// Holds the array reference passed to SetStringMemories, so edits write straight into it.
		/// Entries are indexed by list position 0–9, and the field is null until the first
		/// SetStringMemories call.
		/// </summary>
		private String[] stringMemories;

		private System.Windows.Forms.Timer timer;

		public StringMemoryForm( DataManager _dataManager ) {
			InitializeComponent();
			dataManager = _dataManager;
			// Hands this form to the DataManager so it can reach the form.
			dataManager.SetStringMemoryForm( this );

			EditorConfig.Current.LanguageChanged += new EventHandler( OnLanguageChanged );

			this.timer = new System.Windows.Forms.Timer();
			// Polling catches changes to CanEditText and HasSelectedText, which raise no event on
			// this form.
			this.timer.Interval = 100; // ms
			this.timer.Tick += new EventHandler(timer_Tick);
			this.timer.Start();
		}

		private void timer_Tick( Object sender, EventArgs e ) {
			UpdateButtonsEnabled();
		}

		public void SetStringMemories( String[] _stringMemories ) {
			try {
				stringMemories = _stringMemories;
				// Replaces the ten designer-created list items in place, so the array needs at
				// least ten entries; a shorter one throws and is reported below. For example,
				// index 2 holding "abc" is shown as "3: abc".
				for( int i=0; i<10; i++ ) {
					stringMemoriesListBox.Items[i] = (i + 1).ToString() + ": " + 
						( String.IsNullOrEmpty( stringMemories[i] ) ? Properties.Resources.Unregistered : stringMemories[i] );
				}
				UpdateButtonsEnabled();
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void UpdateButtonsEnabled() {
			try {
				Boolean nonNegSel = ( stringMemoriesListBox.SelectedIndex >= 0 );
				this.editButton.Enabled = nonNegSel;
				// Register and Insert also need the text to be editable, while Edit only changes
				// the stored string and needs just a selection.
				nonNegSel = nonNegSel && dataManager.CanEditText;
				this.registerButton.Enabled = nonNegSel && dataManager.HasSelectedText;
				// With no selection, the && short-circuits before the array is indexed with -1.
				this.insertButton.Enabled = nonNegSel && !String.IsNullOrEmpty( stringMemories[stringMemoriesListBox.SelectedIndex] );
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void stringMemoriesListBox_SelectedIndexChanged( object sender, EventArgs e ) {
			try {
				UpdateButtonsEnabled();
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void editButton_Click( object sender, EventArgs e ) {
			try {
				using( TextForm form = new TextForm( Properties.Resources.EditStringMemory, stringMemories[stringMemoriesListBox.SelectedIndex] ) ) {
					if( form.ShowDialog() == DialogResult.OK ) {
						// Writes the edited text into the array, then hands the whole array back
						// to the DataManager.
						stringMemories[stringMemoriesListBox.SelectedIndex] = form.EditedText;
						dataManager.SetStringMemories( stringMemories );
					}
				}
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void registerButton_Click( object sender, EventArgs e ) {
			try {
				dataManager.RegisterAsStringMemory( stringMemoriesListBox.SelectedIndex );
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void insertButton_Click( object sender, EventArgs e ) {
			try {
				dataManager.InsertStringMemory( stringMemoriesListBox.SelectedIndex );
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void closeButton_Click( object sender, EventArgs e ) {
			try {
				Hide();
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		private void StringMemoryForm_FormClosing( object sender, FormClosingEventArgs e ) {
			try {
				// Only user-initiated closes are turned into a hide; other close reasons are left
				// to close the form normally.
				if( e.CloseReason == CloseReason.UserClosing ) {
					e.Cancel = true;
					Hide();
				}
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		void This_KeyDown( object sender, KeyEventArgs e ) {
			try {
				// Plain Space is left to the focused button so it can click it, and is not
				// forwarded; Ctrl+Space is still forwarded.
				if( (sender is Button) && (e.KeyCode == Keys.Space) && !e.Control ) {
					return;
				}
				OnKeyDown( e );
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		void This_KeyUp( object sender, KeyEventArgs e ) {
			try {
				OnKeyUp( e );
			}
			catch( Exception ex ) {
				ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// Reloads the captions from this form's resources, but relabels only empty slots, because
		/// filled slots show their stored text rather than a resource string.
		/// </summary>
		void OnLanguageChanged( object sender,EventArgs e ) {
			ResourceManager rm = new System.Resources.ResourceManager( typeof( StringMemoryForm ) );
			this.Text = rm.GetString( "$this.Text" );
			closeButton.Text = rm.GetString( "closeButton.Text" );
			editButton.Text = rm.GetString( "editButton.Text" );
			insertButton.Text = rm.GetString( "insertButton.Text" );
			registerButton.Text = rm.GetString( "registerButton.Text" );
			for( int i=0; i<10; i++ ) {
				if( String.IsNullOrEmpty( stringMemories[i] ) ) {
					stringMemoriesListBox.Items[i] = (i + 1).ToString() + ": " + Properties.Resources.Unregistered;
				}
			}
		}
	}
}
