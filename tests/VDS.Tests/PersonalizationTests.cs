using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// F3's personalization, which the program turns off for every vehicle (F3's handler): the test
    /// begins behind that switch, at the button's handler, on the window that identified the vehicle.
    /// </summary>
    public class PersonalizationTests
    {
        /// <summary>
        /// After F3's configuration read (the units' key: LHD, sunroof, automatic), the page lists the
        /// dataset's personalisation groups; Update, the rain sensor chosen, Save: the key rebuilt
        /// with it is coded into the BCM's blocks, the roof block written clear, the result shown.
        /// The simulated BCM keeps its block (22DE00 answers 0500), so the check read after the write
        /// disagrees: the write is reported failed and the page keeps the choice.
        /// </summary>
        [Fact]
        public void SavesAChangedChoiceToTheVehiclesUnits()
        {
            VDSForm form = ProgrammingWindow.Identify();
            Assert.False(form.myButtonPersionalization.Enabled);
            ProgrammingWindow.Press(form, "myButtonConfiguration");
            ProgrammingWindow.Answer(form, "btnConfigureRead", open => null);
            Assert.Equal("0500020000000000000000000000000000000000", Dataset.FK);

            typeof(VDSForm).GetMethod("myButtonPersonalization_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            VDS.Pages.IndividualPage page = ProgrammingWindow.Field<VDS.Pages.IndividualPage>(form, "individualPage2");
            ComboBox options = page.myTableTable.Controls.OfType<ComboBox>().Single();
            Assert.False(options.Enabled);
            ProgrammingWindow.Press(form, "btnIndividualUpdate");
            options.SelectedIndex = options.FindStringExact("RAINSENSOR");
            string shown = null;
            ProgrammingWindow.Answer(form, "btnIndividualSave", open =>
            {
                shown = shown ?? string.Join("|", open.Controls.Find("treeView1", true).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text + "/" + n.Nodes.Count));
                return null;
            });
            Assert.Contains("|BCM - ", shown); // the written unit under the summary
            Assert.False(ProgrammingWindow.Field<bool>(form, "isWriteOK2"));
            XmlDocument result = ProgrammingWindow.Field<XmlDocument>(form, "xmlResult2");
            Assert.Equal("2EDE0100", result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE01']/WriteStatus").Attributes["writeReq"].Value);
            Assert.Equal("2EDE000600", result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE00']/WriteStatus").Attributes["writeReq"].Value);
            // Not written: the page is not read again (the choice stays).
            Assert.Equal("RAINSENSOR", options.Text);
        }
    }
}
