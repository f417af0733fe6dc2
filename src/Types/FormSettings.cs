/*
 * Holds a window's size and position for XML storage and applies it back to a form, pulling a
 * window at negative coordinates back to the top-left corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
  public class FormSettings
  {
    [XmlElement("Size")]
    public Size FormSize;
    
    [XmlElement("Location")]
    public Point FormLocation;

    public FormSettings() { }
    
    /// <summary>
    /// RestoreBounds gives the normal-state bounds, so a maximized or minimized form still stores
    /// its ordinary size and position.
    /// </summary>
    public FormSettings(Form form)
      : this(form.RestoreBounds.Size, form.RestoreBounds.Location)
    {
    }

    public FormSettings(Size size, Point location)
    {
      FormSize = size;
      FormLocation = location;
    }

    public static void Apply(FormSettings formSettings, Form form)
    {
      if ((formSettings != null) && (form != null))
      {
        form.Location = formSettings.FormLocation;
        form.Size = formSettings.FormSize;
      
        // Both coordinates are reset, not just the negative one: a stored (-8, 100) becomes (0,
        // 0).
        if (form.Location.X < 0 || form.Location.Y < 0)
        {
          form.Location = new Point(0, 0);
        }
      }
    }
  }
}
