/*
 * Extends Prism's interaction trigger so that, when its element unloads, it detaches and drops its
 * source, and it publishes a per-instance Guid in that element's resources under the key "Guid".
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace PrismInteractionLack
{
	/// <summary>
	/// Trigger object allows interaction requests to unload when the parent is unloaded
	/// </summary>
	public class UnloadableInteractionRequestTrigger : InteractionRequestTrigger
	{
		private readonly Guid _guid = Guid.NewGuid();
		private FrameworkElement _parent;

	    protected override void OnAttached()
		{
			base.OnAttached();

		    _parent = AssociatedObject as FrameworkElement;

		    if (_parent == null)
		    {
		        return;
		    }

		    // The key is removed first because adding an existing key to a ResourceDictionary
		    // throws; the trigger attached last wins.
		    if (_parent.Resources.Contains("Guid"))
		    {
		        _parent.Resources.Remove("Guid");
		    }
		    _parent.Resources.Add("Guid", _guid);

		    _parent.Unloaded += ParentUnloaded;
		}

	    private void ParentUnloaded(object sender, RoutedEventArgs e)
	    {
            Detach();
	        SourceObject = null;
	    }
	}
}
