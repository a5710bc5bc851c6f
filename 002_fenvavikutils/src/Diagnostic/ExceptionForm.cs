/*
 * Shows an exception's message, module path, name and version, and a collapsible details group
 * (method, class, namespace, line, column, stack trace) in a modal dialog. The static Show
 * overloads build a form, fill it through SetData, which reads every value from ExceptionParser,
 * set the title and the details-button flag, then show it modally. On load the details panel is
 * hidden, so the dialog opens collapsed until the details button expands it. Continue closes only
 * the dialog, while Close ends the whole application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace fenvavik.utils.Diagnostic
{
	/// <summary>
	/// Summary description for ExceptionForm.
	/// </summary>
	public class ExceptionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tbxMessage;
		private System.Windows.Forms.TextBox tbxStackTrace;
		private System.Windows.Forms.TextBox tbxMethodName;
		private System.Windows.Forms.TextBox tbxMethodType;
		private System.Windows.Forms.TextBox tbxExeName;
		private System.Windows.Forms.TextBox tbxExePath;
		private System.Windows.Forms.TextBox tbxExeVersion;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbStackTrace;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tbxNameSpaceType;
		private System.Windows.Forms.TextBox tbxLine;
		private System.Windows.Forms.TextBox tbxColumn;
		private System.Windows.Forms.Label lbLine;
		private System.Windows.Forms.Label lbColumn;
		private System.Windows.Forms.GroupBox gbxDetails;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlGeneral;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.Button btnDetails;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnContinue;
		/// <summary>
		/// Full form size taken right after InitializeComponent, while the details panel is still
		/// visible; SetSize measures both layouts from it.
		/// </summary>
		private Size designSize;
		/// <summary>
		/// Read only on Load, so it must be set before the form is shown.
		/// </summary>
		private bool showdetails;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExceptionForm));
			tbxMessage = new System.Windows.Forms.TextBox();
			tbxStackTrace = new System.Windows.Forms.TextBox();
			tbxMethodName = new System.Windows.Forms.TextBox();
			tbxMethodType = new System.Windows.Forms.TextBox();
			tbxExeName = new System.Windows.Forms.TextBox();
			tbxExePath = new System.Windows.Forms.TextBox();
			tbxExeVersion = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			lbStackTrace = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			tbxNameSpaceType = new System.Windows.Forms.TextBox();
			tbxLine = new System.Windows.Forms.TextBox();
			tbxColumn = new System.Windows.Forms.TextBox();
			lbLine = new System.Windows.Forms.Label();
			lbColumn = new System.Windows.Forms.Label();
			gbxDetails = new System.Windows.Forms.GroupBox();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			pnlGeneral = new System.Windows.Forms.Panel();
			btnDetails = new System.Windows.Forms.Button();
			pnlButtons = new System.Windows.Forms.Panel();
			btnStop = new System.Windows.Forms.Button();
			btnClose = new System.Windows.Forms.Button();
			btnContinue = new System.Windows.Forms.Button();
			pnlDetails = new System.Windows.Forms.Panel();
			gbxDetails.SuspendLayout();
			pnlGeneral.SuspendLayout();
			pnlButtons.SuspendLayout();
			pnlDetails.SuspendLayout();
			SuspendLayout();
			// 
			// tbxMessage
			// 
			tbxMessage.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			tbxMessage.Location = new System.Drawing.Point(55, 3);
			tbxMessage.Multiline = true;
			tbxMessage.Name = "tbxMessage";
			tbxMessage.Size = new System.Drawing.Size(401, 50);
			tbxMessage.TabIndex = 1;
			tbxMessage.Text = "";
			// 
			// tbxStackTrace
			// 
			tbxStackTrace.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			tbxStackTrace.Location = new System.Drawing.Point(47, 65);
			tbxStackTrace.Multiline = true;
			tbxStackTrace.Name = "tbxStackTrace";
			tbxStackTrace.Size = new System.Drawing.Size(396, 75);
			tbxStackTrace.TabIndex = 1;
			tbxStackTrace.Text = "";
			// 
			// tbxMethodName
			// 
			tbxMethodName.Location = new System.Drawing.Point(48, 17);
			tbxMethodName.Name = "tbxMethodName";
			tbxMethodName.Size = new System.Drawing.Size(261, 20);
			tbxMethodName.TabIndex = 1;
			tbxMethodName.Text = "";
			// 
			// tbxMethodType
			// 
			tbxMethodType.Location = new System.Drawing.Point(48, 41);
			tbxMethodType.Name = "tbxMethodType";
			tbxMethodType.Size = new System.Drawing.Size(148, 20);
			tbxMethodType.TabIndex = 1;
			tbxMethodType.Text = "";
			// 
			// tbxExeName
			// 
			tbxExeName.Location = new System.Drawing.Point(54, 78);
			tbxExeName.Name = "tbxExeName";
			tbxExeName.Size = new System.Drawing.Size(192, 20);
			tbxExeName.TabIndex = 1;
			tbxExeName.Text = "";
			// 
			// tbxExePath
			// 
			tbxExePath.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			tbxExePath.Location = new System.Drawing.Point(55, 56);
			tbxExePath.Name = "tbxExePath";
			tbxExePath.Size = new System.Drawing.Size(401, 20);
			tbxExePath.TabIndex = 1;
			tbxExePath.Text = "";
			// 
			// tbxExeVersion
			// 
			tbxExeVersion.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			tbxExeVersion.Location = new System.Drawing.Point(308, 78);
			tbxExeVersion.Name = "tbxExeVersion";
			tbxExeVersion.Size = new System.Drawing.Size(89, 20);
			tbxExeVersion.TabIndex = 1;
			tbxExeVersion.Text = "";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(3, 81);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(41, 16);
			label2.TabIndex = 0;
			label2.Text = "Módulo";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(4, 59);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(28, 16);
			label3.TabIndex = 0;
			label3.Text = "Ruta";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(260, 81);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(43, 16);
			label4.TabIndex = 0;
			label4.Text = "Versión";
			// 
			// lbStackTrace
			// 
			lbStackTrace.AutoSize = true;
			lbStackTrace.Location = new System.Drawing.Point(20, 65);
			lbStackTrace.Name = "lbStackTrace";
			lbStackTrace.Size = new System.Drawing.Size(23, 16);
			lbStackTrace.TabIndex = 0;
			lbStackTrace.Text = "Pila";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(4, 21);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(45, 16);
			label5.TabIndex = 0;
			label5.Text = "Función";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(16, 45);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(33, 16);
			label6.TabIndex = 0;
			label6.Text = "Clase";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(200, 45);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(65, 16);
			label8.TabIndex = 0;
			label8.Text = "Namespace";
			// 
			// tbxNameSpaceType
			// 
			tbxNameSpaceType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			tbxNameSpaceType.Location = new System.Drawing.Point(272, 41);
			tbxNameSpaceType.Name = "tbxNameSpaceType";
			tbxNameSpaceType.Size = new System.Drawing.Size(171, 20);
			tbxNameSpaceType.TabIndex = 1;
			tbxNameSpaceType.Text = "";
			// 
			// tbxLine
			// 
			tbxLine.Location = new System.Drawing.Point(330, 17);
			tbxLine.Name = "tbxLine";
			tbxLine.Size = new System.Drawing.Size(45, 20);
			tbxLine.TabIndex = 1;
			tbxLine.Text = "100000";
			// 
			// tbxColumn
			// 
			tbxColumn.Location = new System.Drawing.Point(397, 17);
			tbxColumn.Name = "tbxColumn";
			tbxColumn.Size = new System.Drawing.Size(33, 20);
			tbxColumn.TabIndex = 1;
			tbxColumn.Text = "";
			// 
			// lbLine
			// 
			lbLine.AutoSize = true;
			lbLine.Location = new System.Drawing.Point(315, 21);
			lbLine.Name = "lbLine";
			lbLine.Size = new System.Drawing.Size(14, 16);
			lbLine.TabIndex = 0;
			lbLine.Text = "L.";
			// 
			// lbColumn
			// 
			lbColumn.AutoSize = true;
			lbColumn.Location = new System.Drawing.Point(378, 21);
			lbColumn.Name = "lbColumn";
			lbColumn.Size = new System.Drawing.Size(15, 16);
			lbColumn.TabIndex = 0;
			lbColumn.Text = "C.";
			// 
			// gbxDetails
			// 
			gbxDetails.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			gbxDetails.Controls.Add(tbxStackTrace);
			gbxDetails.Controls.Add(tbxNameSpaceType);
			gbxDetails.Controls.Add(tbxMethodType);
			gbxDetails.Controls.Add(tbxColumn);
			gbxDetails.Controls.Add(tbxLine);
			gbxDetails.Controls.Add(tbxMethodName);
			gbxDetails.Controls.Add(lbStackTrace);
			gbxDetails.Controls.Add(label8);
			gbxDetails.Controls.Add(label6);
			gbxDetails.Controls.Add(lbColumn);
			gbxDetails.Controls.Add(lbLine);
			gbxDetails.Controls.Add(label5);
			gbxDetails.Location = new System.Drawing.Point(6, 4);
			gbxDetails.Name = "gbxDetails";
			gbxDetails.Size = new System.Drawing.Size(449, 147);
			gbxDetails.TabIndex = 2;
			gbxDetails.TabStop = false;
			gbxDetails.Text = "Detalles";
			// 
			// pictureBox1
			// 
			pictureBox1.BackColor = System.Drawing.Color.Transparent;
			pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			pictureBox1.Location = new System.Drawing.Point(3, 5);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(49, 50);
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 3;
			pictureBox1.TabStop = false;
			// 
			// pnlGeneral
			// 
			pnlGeneral.Controls.Add(btnDetails);
			pnlGeneral.Controls.Add(tbxMessage);
			pnlGeneral.Controls.Add(tbxExeVersion);
			pnlGeneral.Controls.Add(label2);
			pnlGeneral.Controls.Add(tbxExePath);
			pnlGeneral.Controls.Add(label3);
			pnlGeneral.Controls.Add(tbxExeName);
			pnlGeneral.Controls.Add(label4);
			pnlGeneral.Controls.Add(pictureBox1);
			pnlGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			pnlGeneral.Location = new System.Drawing.Point(0, 0);
			pnlGeneral.Name = "pnlGeneral";
			pnlGeneral.Size = new System.Drawing.Size(461, 110);
			pnlGeneral.TabIndex = 4;
			// 
			// btnDetails
			// 
			btnDetails.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			btnDetails.Location = new System.Drawing.Point(403, 77);
			btnDetails.Name = "btnDetails";
			btnDetails.Size = new System.Drawing.Size(52, 23);
			btnDetails.TabIndex = 4;
			btnDetails.Text = "detalles";
			btnDetails.Click += new System.EventHandler(OnButtonDetails_Click);
			// 
			// pnlButtons
			// 
			pnlButtons.Controls.Add(btnStop);
			pnlButtons.Controls.Add(btnClose);
			pnlButtons.Controls.Add(btnContinue);
			pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlButtons.Location = new System.Drawing.Point(0, 266);
			pnlButtons.Name = "pnlButtons";
			pnlButtons.Size = new System.Drawing.Size(461, 30);
			pnlButtons.TabIndex = 5;
			// 
			// btnStop
			// 
			btnStop.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			btnStop.Location = new System.Drawing.Point(221, 4);
			btnStop.Name = "btnStop";
			btnStop.TabIndex = 4;
			btnStop.Text = "Parar";
			btnStop.Click += new System.EventHandler(OnButtonStop_Click);
			// 
			// btnClose
			// 
			btnClose.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			btnClose.Location = new System.Drawing.Point(301, 4);
			btnClose.Name = "btnClose";
			btnClose.TabIndex = 4;
			btnClose.Text = "Cerrar";
			btnClose.Click += new System.EventHandler(OnButtonClose_Click);
			// 
			// btnContinue
			// 
			btnContinue.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			btnContinue.Location = new System.Drawing.Point(382, 4);
			btnContinue.Name = "btnContinue";
			btnContinue.TabIndex = 4;
			btnContinue.Text = "continuar";
			btnContinue.Click += new System.EventHandler(OnButtonContinue_Click);
			// 
			// pnlDetails
			// 
			pnlDetails.Controls.Add(gbxDetails);
			pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlDetails.Location = new System.Drawing.Point(0, 110);
			pnlDetails.Name = "pnlDetails";
			pnlDetails.Size = new System.Drawing.Size(461, 156);
			pnlDetails.TabIndex = 6;
			// 
			// ExceptionForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(461, 296);
			ControlBox = false;
			Controls.Add(pnlDetails);
			Controls.Add(pnlGeneral);
			Controls.Add(pnlButtons);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(469, 174);
			Name = "ExceptionForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Error";
			Load += new System.EventHandler(OnFormLoad);
			gbxDetails.ResumeLayout(false);
			pnlGeneral.ResumeLayout(false);
			pnlButtons.ResumeLayout(false);
			pnlDetails.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion
		
		public ExceptionForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, or the designed size would not be known yet.
			designSize = this.Size;
		}
		
		public bool ShowDetails 
		{
			set {showdetails = value;}
		}
		public string Title 
		{
			set 
			{
				// An empty title falls back to "Exception".
				if (value != string.Empty) this.Text = value;
				else this.Text = "Exception";
			}
		}
		public static void Show(Exception ex)
		{
			Show(ex, "Exception", true);
		}
		public static void Show(Exception ex, string title) 
		{
			Show(ex, title, true);
		}
		/// <summary>
		/// Data, title and flag are all set before ShowDialog, because the Load handler reads the
		/// flag.
		/// </summary>
		public static void Show(Exception ex, string title, bool showdetails)
		{
			ExceptionForm frm = new ExceptionForm();
			frm.SetData(ex);
			frm.Title = title;
			frm.ShowDetails = showdetails;
			frm.ShowDialog();
			// A form closed after ShowDialog is hidden, not disposed.
			frm.Dispose();
		}

		public void SetData(Exception ex)
		{
			tbxMessage.Text = ExceptionParser.Message(ex);
			tbxStackTrace.Text = ExceptionParser.StackTrace(ex);
			tbxMethodName.Text = ExceptionParser.Method(ex);
			tbxMethodType.Text = ExceptionParser.Class(ex);
			tbxNameSpaceType.Text = ExceptionParser.Namespace(ex);
			tbxExeName.Text = ExceptionParser.ExeName(ex);
			tbxExePath.Text = ExceptionParser.ExePath(ex);
			tbxExeVersion.Text = ExceptionParser.ExeVersion(ex);
			tbxLine.Text = ExceptionParser.FileLineNumber(ex).ToString();
			tbxColumn.Text = ExceptionParser.FileColumnNumber(ex).ToString();
		}

		#region Events

		private void OnFormLoad(object sender, EventArgs e)
		{
			SetControlsStatus();
			// The panel starts visible, so this first toggle hides it and the dialog opens
			// collapsed.
			ToggleSize();
		}

		private void OnButtonDetails_Click(object sender, EventArgs e)
		{
			ToggleSize();
		}

		private void OnButtonContinue_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void OnButtonClose_Click(object sender, EventArgs e)
		{
			// Ends the whole application, not just this dialog.
			Application.Exit();
		}

		private void OnButtonStop_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Debugger.Break();
			Close();
		}

		#endregion

		#region Private methods

		private void ToggleSize()
		{
			pnlDetails.Visible = !pnlDetails.Visible;
			SetSize();
		}

		/// <summary>
		/// With the 156-pixel details panel hidden, the height becomes the designed height minus
		/// 156, and MaximumSize is pinned to that height so the collapsed form can widen up to 1024
		/// but never grow taller. Shown, the form returns to its designed height and can grow to
		/// 1024 by 1024.
		/// </summary>
		private void SetSize()
		{
			int details_dim = pnlDetails.Visible ? 0 : pnlDetails.Size.Height;
			int height = designSize.Height - details_dim;
			if ( pnlDetails.Visible )
			{
				MinimumSize = new Size(designSize.Width, designSize.Height);
				MaximumSize = new Size(1024,1024);
			}
			else
			{
				MinimumSize = new Size(designSize.Width, designSize.Height - pnlDetails.Size.Height);
				MaximumSize = new Size(1024, height);
			}
			Size = new Size(designSize.Width, height);
		}

		private void SetControlsStatus()
		{
			// The details button appears only when the caller asked for details; the Stop button
			// is always hidden.
			btnDetails.Visible = showdetails;
			btnStop.Visible = false;
		}

		#endregion
	}
}
