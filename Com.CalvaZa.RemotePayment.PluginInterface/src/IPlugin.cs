/*
 * A plugin supplies its name, an untyped Commands list, a settable host reference and an icon
 * list.
 */
using System.Collections;
using System.Windows.Forms;

namespace Com.CalvaZa.RemotePayment.PluginInterface
{
    public interface IPlugin
    {
        string Name { get; }
        ArrayList Commands { get; }
        IPluginHost Host { get; set; }
        ImageList IconList { get; }
    }
}
