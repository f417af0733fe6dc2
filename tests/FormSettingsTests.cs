/*
 * Checks that FormSettings captures a form's location and size and that Apply copies them to
 * another form.
 */
using System.Drawing;
using System.Windows.Forms;
using Fresher.TinySiteWatcherSE.Types;
using Xunit;

namespace SiteWatch.Tests
{
	public class FormSettingsTests
	{
		[Fact]
		public void WindowPlaceIsTakenFromOneFormAndAppliedToAnother()
		{
			using (var source = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 50), Size = new Size(300, 200) })
			using (var target = new Form { StartPosition = FormStartPosition.Manual })
			{
				FormSettings.Apply(new FormSettings(source), target);
				Assert.Equal(new Point(40, 50), target.Location);
				Assert.Equal(new Size(300, 200), target.Size);

				// A negative x of -5 does not restore (-5, 20) or (0, 20); the whole location
				// becomes Point.Empty, and a null FormSettings leaves the target where it was.
				FormSettings.Apply(new FormSettings(new Size(300, 200), new Point(-5, 20)), target);
				Assert.Equal(Point.Empty, target.Location);

				target.Location = new Point(7, 8);
				FormSettings.Apply(null, target);
				Assert.Equal(new Point(7, 8), target.Location);
			}
		}
	}
}
