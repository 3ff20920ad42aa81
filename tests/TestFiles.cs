using System.IO;
using Xunit;

// The command line swaps Console's writers and the window tests share the display, so no two
// tests run at once.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace ISF.Tests
{
	/// <summary>
	/// A new folder for each test with a 4-byte source s.bin and a 20-byte dest d.bin of zeros.
	/// </summary>
	static class TestFiles
	{
		public static readonly byte[]	SOURCE		= { 0x41, 0x42, 0x43, 0x44 } ;
		public const int				DEST_LENGTH	= 20 ;

		public static string	MakeDir()
		{
			string dir		= Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() ) ;
			Directory.CreateDirectory( dir ) ;
			File.WriteAllBytes( Path.Combine( dir, "s.bin" ), SOURCE ) ;
			File.WriteAllBytes( Path.Combine( dir, "d.bin" ), new byte[DEST_LENGTH] ) ;
			return dir ;
		}

		/// <summary>
		/// Fails unless the dest holds the source's bytes at offset and zeros elsewhere.
		/// </summary>
		public static void		AssertInsertedAt( string dest, int offset )
		{
			byte[] expected	= new byte[DEST_LENGTH] ;
			SOURCE.CopyTo( expected, offset ) ;
			Assert.Equal( expected, File.ReadAllBytes( dest ) ) ;
		}

		/// <summary>
		/// Fails unless the dest still holds its zeros and no backup was made.
		/// </summary>
		public static void		AssertDestUntouched( string dir )
		{
			Assert.Equal( new byte[DEST_LENGTH], File.ReadAllBytes( Path.Combine( dir, "d.bin" ) ) ) ;
			Assert.False( File.Exists( Path.Combine( dir, "d.bin.bak" ) ) ) ;
		}
	}
}
