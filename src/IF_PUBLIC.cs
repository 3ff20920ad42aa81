/*
 * Shared enums for the command-line argument positions and the insert result codes.
 */
namespace ISF
{
	public enum	t_PAR_ARG
	{
		PA_SOURCE_FN			= 0,
		PA_DEST_ADD				= 1,
		PA_DEST_FN				= 2,
		PA_COUNT				,
	}

	public enum e_IF
	{
		OK						= 0,
		ERR_DEST_NOTEXIST		,
		ERR_SORCE_NOTEXIST		,
		ERR_DEST_SIZETOOSMALL	,
		ERR_OTHER				,
	} ;
}
