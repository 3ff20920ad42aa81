/*
 * Program entry point, which picks a mode by the number of arguments. With none it opens the form,
 * with one it prints the version or the help text, with three it runs a single insert through
 * CFileOP, and with any other count it prints the help text. GetErrMsg turns result codes into
 * text and is shared with the form.
 */
using System;
using System.Windows.Forms ;

namespace ISF
{
	/// <summary>
	/// CMain 的摘要说明。
	/// </summary>
	class CMain
	{
		public	static string	PROG_VER	= "1.1" ;
		public	static string	PROG_DATE	= "2006.02.27" ;
		private static string[]	helps		= new string[]{
												"ISF: Insert binary file into another, and replace at assigned address.",
												"This program is created by Sam P.@ ExampleCorp.",
												"",
												"Usage:",
												"ISF.exe\t:Windows interface.",
												"ISF.exe SourceFile Address DestFile.:",
												"\tInsert&replace SourceFile into HexAddress of DestFile.",
												"\tAddress must be 0xHex or Decimal.",
												"ISF.exe /? :Show this help.",
												"ISF.exe /V :Show version info.",
												} ;

		[STAThread]
		static void Main(string[] args)
		{
			switch( args.Length )
			{
				case 0 :
					Application.Run(new frmISF());
					break ;

				case 1:
					// EndsWith means any argument ending in /V or /v shows the version, and every
					// other single argument, including /?, shows help.
					if( args[0].EndsWith( "/V" ) || args[0].EndsWith( "/v" ) )
						showVersion() ;
					else
						showUsage() ;
					break ;

				// PA_COUNT is 3, so this case takes exactly three arguments, ordered source,
				// address, dest as t_PAR_ARG lays out.
				case (int)t_PAR_ARG.PA_COUNT :
					e_IF nErr		= e_IF.ERR_OTHER ;
					try
					{
						CFileOP fileProc	= new CFileOP(
														args[(int)t_PAR_ARG.PA_SOURCE_FN],
														args[(int)t_PAR_ARG.PA_DEST_FN],
														args[(int)t_PAR_ARG.PA_DEST_ADD]
													) ;
						nErr			= fileProc.InsertFile() ;
					}
					catch
					{
						// InsertFile catches its own exceptions, so anything caught here comes
						// from the constructor's address parse; nErr is left as ERR_OTHER, so
						// "Error!" is printed after this line as well.
						System.Console.Error.WriteLine( "Error: Wrong dest address format!" ) ;
					}
					if( e_IF.OK != nErr )
						System.Console.Error.WriteLine( GetErrMsg( nErr ) ) ;

					break ;

				default :
					showUsage() ;
					break ;
			}
		}

		/// <summary>
		/// 显示版本信息
		/// </summary>
		private static void	showVersion()
		{
			System.Console.WriteLine( "Version: " + PROG_VER ) ;
			System.Console.WriteLine( "Release: " + PROG_DATE ) ;
		}

		/// <summary>
		/// 显示使用帮助
		/// </summary>
		private static void	showUsage()
		{
			// Walks the bounds of the array, so lines added to helps are printed with no other
			// change.
			for( int i = helps.GetLowerBound( 0 ); i <= helps.GetUpperBound( 0 ); ++i )
				System.Console.WriteLine( helps[i] ) ;
		}

		/// <summary>
		/// OK and ERR_OTHER both fall through to the default text.
		/// </summary>
		public static string	GetErrMsg( e_IF errNo )
		{
			switch( errNo )
			{
				case e_IF.ERR_DEST_NOTEXIST :
					return "Error: Dest file not exist!" ;
				case e_IF.ERR_SORCE_NOTEXIST :
					return "Error: Source file not exist!" ;
				case e_IF.ERR_DEST_SIZETOOSMALL :
					return "Error: Dest size too small!" ;
				default :
					return "Error!" ;
			}
		}
	}
}
