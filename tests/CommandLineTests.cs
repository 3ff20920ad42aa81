using System;
using System.IO;
using Xunit;

namespace ISF.Tests
{
	public class CommandLineTests
	{
		/// <summary>
		/// Starts the program as the runtime does, through its entry point with an args array, and
		/// returns what it printed to stdout; stderr goes to err.
		/// </summary>
		static string	Run( out string err, params string[] args )
		{
			StringWriter swOut	= new StringWriter() ;
			StringWriter swErr	= new StringWriter() ;
			TextWriter oldOut	= Console.Out ;
			TextWriter oldErr	= Console.Error ;
			Console.SetOut( swOut ) ;
			Console.SetError( swErr ) ;
			try
			{
				typeof( frmISF ).Assembly.EntryPoint.Invoke( null, new object[]{ args } ) ;
			}
			finally
			{
				Console.SetOut( oldOut ) ;
				Console.SetError( oldErr ) ;
			}
			err					= swErr.ToString() ;
			return swOut.ToString() ;
		}

		[Theory]
		[InlineData( "0x4", 4 )]
		// 16 plus the source's 4 bytes ends exactly at the dest's end, which still fits.
		[InlineData( "16", 16 )]
		public void		Insert_ReplacesDestAtAddressAndKeepsBackup( string address, int offset )
		{
			string dir			= TestFiles.MakeDir() ;
			string dest			= Path.Combine( dir, "d.bin" ) ;
			string err ;
			Run( out err, Path.Combine( dir, "s.bin" ), address, dest ) ;
			Assert.Equal( "", err ) ;
			TestFiles.AssertInsertedAt( dest, offset ) ;
			Assert.Equal( new byte[TestFiles.DEST_LENGTH], File.ReadAllBytes( dest + ".bak" ) ) ;
		}

		[Fact]
		public void		Version_PrintsVersionAndReleaseDate()
		{
			string err ;
			string output		= Run( out err, "/V" ) ;
			Assert.Contains( "Version: 1.1", output ) ;
			Assert.Contains( "Release: 2006.02.27", output ) ;
		}

		[Theory]
		[InlineData( "/?" )]
		[InlineData( "s.bin 0x10" )]
		public void		HelpSwitchOrWrongArgumentCount_PrintsHelp( string args )
		{
			string err ;
			string output		= Run( out err, args.Split( ' ' ) ) ;
			Assert.Contains( "Usage:", output ) ;
			Assert.Contains( "ISF.exe SourceFile Address DestFile", output ) ;
		}

		[Theory]
		[InlineData( "s.bin", "0xZZ", "d.bin", "Error: Wrong dest address format!" )]
		[InlineData( "none.bin", "0", "d.bin", "Error: Source file not exist!" )]
		[InlineData( "s.bin", "0", "none.bin", "Error: Dest file not exist!" )]
		// 17 plus the source's 4 bytes ends one byte past the dest's end.
		[InlineData( "s.bin", "17", "d.bin", "Error: Dest size too small!" )]
		public void		InsertError_PrintsMessageAndLeavesDest( string source, string address, string dest, string message )
		{
			string dir			= TestFiles.MakeDir() ;
			string err ;
			Run( out err, Path.Combine( dir, source ), address, Path.Combine( dir, dest ) ) ;
			Assert.Contains( message, err ) ;
			TestFiles.AssertDestUntouched( dir ) ;
		}
	}
}
