/*
 * Windows front end for the same insert. The two Select buttons fill the source and dest path
 * boxes from file dialogs. Go checks that all three inputs are non-empty, builds a CFileOP from
 * them and shows the result in the read-only status box. The Select and Go buttons clear the
 * status text before they do anything else.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISF
{
	/// <summary>
	/// frmISF 的摘要说明。
	/// </summary>
	public class frmISF : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatus;		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Label lblDest;
		private System.Windows.Forms.TextBox txtDest;
		private System.Windows.Forms.Button btnSource;
		private System.Windows.Forms.Button btnDest;
		private System.Windows.Forms.Button btnGo;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label lbAddress;
		private System.ComponentModel.Container components = null;

		public frmISF()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmISF));
            this.lblSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lblDest = new System.Windows.Forms.Label();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lbAddress = new System.Windows.Forms.Label();
            this.btnSource = new System.Windows.Forms.Button();
            this.btnDest = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnGo = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(40, 32);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(64, 32);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Source";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(136, 32);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(264, 22);
            this.txtSource.TabIndex = 1;
            this.txtSource.Text = "";
            // 
            // lblDest
            // 
            this.lblDest.Location = new System.Drawing.Point(40, 96);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new System.Drawing.Size(64, 24);
            this.lblDest.TabIndex = 2;
            this.lblDest.Text = "Dest.";
            // 
            // txtDest
            // 
            this.txtDest.Location = new System.Drawing.Point(136, 88);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(264, 22);
            this.txtDest.TabIndex = 3;
            this.txtDest.Text = "";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(136, 192);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(264, 22);
            this.txtStatus.TabIndex = 4;
            this.txtStatus.Text = "";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(136, 144);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(264, 22);
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Text = "";
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(40, 144);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(64, 24);
            this.lbAddress.TabIndex = 6;
            this.lbAddress.Text = "Address";
            // 
            // btnSource
            // 
            this.btnSource.Location = new System.Drawing.Point(440, 32);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(80, 32);
            this.btnSource.TabIndex = 7;
            this.btnSource.Text = "Select...";
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // btnDest
            // 
            this.btnDest.Location = new System.Drawing.Point(440, 88);
            this.btnDest.Name = "btnDest";
            this.btnDest.Size = new System.Drawing.Size(80, 32);
            this.btnDest.TabIndex = 8;
            this.btnDest.Text = "Select...";
            this.btnDest.Click += new System.EventHandler(this.btnDest_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(40, 192);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(64, 16);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "Status";
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(440, 144);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(80, 32);
            this.btnGo.TabIndex = 10;
            this.btnGo.Text = "Go!";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(440, 200);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 32);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmISF
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(552, 279);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnDest);
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.lblDest);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblSource);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmISF";
            this.Text = "frmISF";
            this.ResumeLayout(false);

        }
		#endregion

		private void	btnExit_Click(object sender, System.EventArgs e)
		{
			// Ends the message loop that Main started with Application.Run, which closes the
			// program.
			Application.Exit();
		}

		private void	btnSource_Click(object sender, System.EventArgs e)
		{
			txtStatus.Text = "" ;
			OpenFileDialog dlg ;
			dlg				= new OpenFileDialog() ;
			dlg.Multiselect	= false ;
			dlg.ShowDialog() ;
			// When the dialog is cancelled no file is selected, so the box keeps its earlier path.
			if( dlg.FileNames.Length > 0 )
				txtSource.Text	= dlg.FileName ;
		}

		private void	btnDest_Click(object sender, System.EventArgs e)
		{
			txtStatus.Text = "" ;
			OpenFileDialog dlg ;
			dlg				= new OpenFileDialog() ;
			dlg.Multiselect	= false ;
			dlg.ShowDialog() ;
			if( dlg.FileNames.Length > 0 )
				txtDest.Text	= dlg.FileName ;
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			// Only the first empty field is reported; the insert runs only when all three fields
			// have text.
			txtStatus.Text		= "" ;
			// check param
			if( txtSource.Text.Length == 0 )
				txtStatus.Text	= "Select source." ;
			else if( txtDest.Text.Length == 0 )
				txtStatus.Text	= "Select Dest." ;
			else if( txtAddress.Text.Length == 0 )
				txtStatus.Text	= "Input Address." ;
			else
			{
				e_IF nErr		= e_IF.ERR_OTHER ;
				try
				{
					CFileOP fileProc	= new CFileOP(
													txtSource.Text,
													txtDest.Text,
													txtAddress.Text
												) ;
					nErr			= fileProc.InsertFile() ;
				}
				catch
				{
					// Reached when the address text is not valid hex or decimal; the return skips
					// the result display below.
					txtStatus.Text			= "Error: Wrong dest address format!" ;
					return ;
				}
				// Error codes go through CMain.GetErrMsg, so the form shows the same messages as
				// the console mode.
				if( e_IF.OK == nErr )
					txtStatus.Text	= "Done!" ;
				else
					txtStatus.Text	= CMain.GetErrMsg( nErr ) ;

			}
		}
	}
}
