/*
 * Contract for objects that produce a layout as a string through Build.
 */
namespace NendUnityPlugin.Layout
{
    public interface NendAdLayoutBuilder
    {
        string Build();
    }
}
