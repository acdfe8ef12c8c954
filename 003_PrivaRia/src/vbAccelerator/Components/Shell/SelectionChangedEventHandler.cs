/*
 * Declares the handler signature for selection-change events and their arguments.
 */
namespace vbAccelerator.Components.Shell
{
	public delegate void SelectionChangedEventHandler(object sender,
		SelectionChangedEventArgs e);

}
