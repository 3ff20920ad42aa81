using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ISF.Tests
{
	/// <summary>
	/// The real frmISF, shown on the display (xvfb-run where there is none) and reached through its
	/// controls' names.
	/// </summary>
	public class FormTests
	{
		static void		Click( Form form, string name )
		{
			( (Button)form.Controls[name] ).PerformClick() ;
		}

		static string	Go( string source, string dest, string address )
		{
			using( frmISF form = new frmISF() )
			{
				form.Show() ;
				form.Controls["txtSource"].Text		= source ;
				form.Controls["txtDest"].Text		= dest ;
				form.Controls["txtAddress"].Text	= address ;
				Click( form, "btnGo" ) ;
				return form.Controls["txtStatus"].Text ;
			}
		}

		[Fact]
		public void		Go_ReportsFirstEmptyBox()
		{
			Assert.Equal( "Select source.", Go( "", "", "" ) ) ;
			Assert.Equal( "Select Dest.", Go( "s.bin", "", "" ) ) ;
			Assert.Equal( "Input Address.", Go( "s.bin", "d.bin", "" ) ) ;
		}

		[Fact]
		public void		Go_InsertsAndShowsDone()
		{
			string dir			= TestFiles.MakeDir() ;
			string dest			= Path.Combine( dir, "d.bin" ) ;
			Assert.Equal( "Done!", Go( Path.Combine( dir, "s.bin" ), dest, "0x10" ) ) ;
			TestFiles.AssertInsertedAt( dest, 16 ) ;
		}

		[Theory]
		[InlineData( "0xZZ", "d.bin", "Error: Wrong dest address format!" )]
		[InlineData( "0", "none.bin", "Error: Dest file not exist!" )]
		public void		Go_ShowsError( string address, string dest, string message )
		{
			string dir			= TestFiles.MakeDir() ;
			Assert.Equal( message, Go( Path.Combine( dir, "s.bin" ), Path.Combine( dir, dest ), address ) ) ;
			TestFiles.AssertDestUntouched( dir ) ;
		}

		[Theory]
		[InlineData( "btnSource", "txtSource" )]
		[InlineData( "btnDest", "txtDest" )]
		public void		Select_FillsItsBoxFromFileDialog( string button, string box )
		{
			string dir			= TestFiles.MakeDir() ;
			string path			= Path.Combine( dir, "s.bin" ) ;
			// Mono's dialog opens in the folder it last showed, or on the desktop where that folder
			// is gone, and hangs on an accepted path where the desktop folder is missing too.
			System.Environment.SetEnvironmentVariable( "XDG_DESKTOP_DIR", dir ) ;
			using( frmISF form = new frmISF() )
			using( Timer timer = new Timer() )
			{
				form.Show() ;
				// The dialog is modal, so it is answered from its own message loop: the newest open
				// form is the dialog, whose active control is its file-name box.
				timer.Interval	= 200 ;
				timer.Tick		+= delegate
				{
					Form dlg	= Application.OpenForms[Application.OpenForms.Count - 1] ;
					if( dlg == form )
						return ;
					timer.Stop() ;
					dlg.ActiveControl.Text	= path ;
					( (Button)dlg.AcceptButton ).PerformClick() ;
				} ;
				timer.Start() ;
				Click( form, button ) ;
				Assert.Equal( path, form.Controls[box].Text ) ;
			}
		}

		[Fact]
		public void		Exit_ClosesWindow()
		{
			// Run as Main runs the window, so Exit ends the message loop that it ran in.
			frmISF form			= new frmISF() ;
			form.Shown			+= delegate { Click( form, "btnExit" ) ; } ;
			Application.Run( form ) ;
			Assert.True( form.IsDisposed ) ;
		}
	}
}
