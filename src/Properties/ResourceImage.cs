using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace VMMAP.Properties;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode]
internal class ResourceImage
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal static Bitmap AddItem => (Bitmap)ResourceManager.GetObject("AddItem", resourceCulture);

    internal static Bitmap AudioMute => (Bitmap)ResourceManager.GetObject("AudioMute", resourceCulture);

    internal static Bitmap Checkmark => (Bitmap)ResourceManager.GetObject("Checkmark", resourceCulture);

    internal static Bitmap Copy => (Bitmap)ResourceManager.GetObject("Copy", resourceCulture);

    internal static Bitmap Delete => (Bitmap)ResourceManager.GetObject("Delete", resourceCulture);

    internal static Bitmap Download => (Bitmap)ResourceManager.GetObject("Download", resourceCulture);

    internal static Bitmap Filter => (Bitmap)ResourceManager.GetObject("Filter", resourceCulture);

    internal static Bitmap FolderClosed => (Bitmap)ResourceManager.GetObject("FolderClosed", resourceCulture);

    internal static Bitmap Lock => (Bitmap)ResourceManager.GetObject("Lock", resourceCulture);

    internal static Bitmap MessageBubble => (Bitmap)ResourceManager.GetObject("MessageBubble", resourceCulture);

    internal static Bitmap MessageBubbleOK => (Bitmap)ResourceManager.GetObject("MessageBubbleOK", resourceCulture);

    internal static Bitmap DownloadPcOnly => (Bitmap)ResourceManager.GetObject("DownloadPcOnly", resourceCulture);

    internal static Bitmap ModifyProperty => (Bitmap)ResourceManager.GetObject("ModifyProperty", resourceCulture);

    internal static Bitmap MoveToFolder => (Bitmap)ResourceManager.GetObject("MoveToFolder", resourceCulture);

    internal static Bitmap MoveUp => (Bitmap)ResourceManager.GetObject("MoveUp", resourceCulture);

    internal static Bitmap Output => (Bitmap)ResourceManager.GetObject("Output", resourceCulture);

    internal static Bitmap Pin => (Bitmap)ResourceManager.GetObject("Pin", resourceCulture);

    internal static Bitmap Play => (Bitmap)ResourceManager.GetObject("Play", resourceCulture);

    internal static Bitmap Refresh => (Bitmap)ResourceManager.GetObject("Refresh", resourceCulture);

    internal static Bitmap Save => (Bitmap)ResourceManager.GetObject("Save", resourceCulture);

    internal static Bitmap Sound => (Bitmap)ResourceManager.GetObject("Sound", resourceCulture);

    internal static Bitmap Unpin => (Bitmap)ResourceManager.GetObject("Unpin", resourceCulture);

    internal static Icon VMMAP_Xi => (Icon)ResourceManager.GetObject("VMMAP-Xi", resourceCulture);

    internal static Icon W95MBX02 => (Icon)ResourceManager.GetObject("W95MBX02", resourceCulture);

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("VMMAP.Properties.ResourceImage", typeof(ResourceImage).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal ResourceImage()
    {
    }
}
