/*
 * Declares a parameterless callback type with no return value, for database events.
 */
namespace PrivaRia.CDMenus.DB
{
	#region "Simple Delegates used for callbacks"
	
	public delegate void DBEvent();

	#endregion


}
