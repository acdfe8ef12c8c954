/*
 * Declares the handler signature for validation-failure events and their arguments.
 */
namespace vbAccelerator.Components.Shell
{
	public delegate void ValidationFailedEventHandler(object sender, 
		ValidationFailedEventArgs e);

}
