/*
 * Overwrites part of an existing destination file, in place, with the whole contents of a source
 * file, starting at a given byte offset, and first keeps a backup copy of the destination. The
 * constructor parses the offset once, as hex after a 0x or 0X prefix and as decimal otherwise, and
 * throws if the text does not parse. InsertFile then checks that both files exist and that the
 * range fits, copies the destination to a .bak file and writes the source bytes at the offset. Its
 * outcome comes back as an e_IF code rather than as an exception.
 */
using System;
using System.IO;

namespace ISF
{
	/// <summary>
	/// CFileOP 摘要说明。
	/// </summary>
	public class CFileOP
	{
		private static string	BACKUP_EXTENSION	= ".bak" ;
		private static string	HEX_HEAD1			= "0x" ;
		private static string	HEX_HEAD2			= "0X" ;
		private string			m_sourceFN ;
		private string			m_destFN ;
		private int				m_destAdd ;
		private bool			m_isSwapByte ;

		private CFileOP()
		{
		}

		public				CFileOP( string sourceFN, string destFN, string destAdd )
		{
			m_sourceFN		= sourceFN ;
			m_destFN		= destFN ;
			// Example: "0x1F" gives the prefix "0x", so "1F" is parsed as hex, giving 31, while
			// "100" is parsed as decimal 100; text shorter than two characters is compared whole
			// and so goes the decimal way.
			string t		= destAdd.Length >= 2 ? destAdd.Substring( 0, 2 ) : destAdd ;
			if( t.CompareTo( HEX_HEAD1 ) == 0 || t.CompareTo( HEX_HEAD2 ) == 0 )
				m_destAdd	= int.Parse(
								destAdd.Substring( 2, destAdd.Length-2 ),
								System.Globalization.NumberStyles.HexNumber ) ;
			else
				m_destAdd	= int.Parse( destAdd ) ;
			m_isSwapByte    = false ;
		}

		public bool			SwapByte
		{
			set { m_isSwapByte = value ; }
		}

		public e_IF			InsertFile()
		{
			// Opened inside the try; the catch closes whichever is still open.
			FileStream fsSource	= null ;
			FileStream fsOut	= null ;
			// file info
			try
			{
				// check exists
				if( !File.Exists( m_sourceFN ) )
					return e_IF.ERR_SORCE_NOTEXIST ;
				if( !File.Exists( m_destFN ) )
					return e_IF.ERR_DEST_NOTEXIST ;
				// check size
				FileInfo fiDest		= new FileInfo( m_destFN ) ;
				long lenDest		= fiDest.Length ;
				FileInfo fiSource	= new FileInfo( m_sourceFN ) ;
				long lenSource		= fiSource.Length ;
				// The written range must end within the destination's current length, so the file
				// never grows; an offset of 16 with a 10-byte source needs at least 26 bytes.
				if( m_destAdd + lenSource > lenDest )
					return e_IF.ERR_DEST_SIZETOOSMALL ;
				// read source
				fsSource			= new FileStream( m_sourceFN, FileMode.Open, FileAccess.Read, FileShare.Read ) ;
				BinaryReader brSource	= new BinaryReader( fsSource ) ;
				// init backup
				string	backupName		= m_destFN + BACKUP_EXTENSION ;
				// An earlier backup is replaced, so the .bak file only holds the state from before
				// the latest insert.
				if( File.Exists( backupName ) )
					File.Delete( backupName ) ;
				File.Copy( m_destFN, backupName ) ;
				// FileMode.Open keeps the existing contents and length, so only the written range
				// changes.
				fsOut				= new FileStream( m_destFN, System.IO.FileMode.Open ) ;
				BinaryWriter bwDest	= new BinaryWriter( fsOut ) ;
				// The loop counts from the offset only to bound the number of bytes, one per
				// source byte; the writer's position advances by itself.
				bwDest.Seek( m_destAdd, SeekOrigin.Begin ) ;
				for( int i = m_destAdd; i < m_destAdd + lenSource; ++i )
					bwDest.Write( brSource.ReadByte() ) ;
				bwDest.Close() ;
				bwDest				= null ;
				fsOut.Close() ;
				fsOut				= null ;
				brSource.Close() ;
				fsSource.Close() ;
				brSource			= null ;
				fsSource			= null ;
				return e_IF.OK ;
			}
			catch( System.Exception eObj )
			{
				// Any failure in the steps above, including an I/O error partway through writing,
				// ends up here and is reported only as ERR_OTHER.
				System.Console.WriteLine( "{0}", eObj.Message );
				if( fsOut != null )
					fsOut.Close() ;
				if( fsSource != null )
					fsSource.Close() ;
				return e_IF.ERR_OTHER ;
			}
		}
	}
}
