using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartListsThePortsInComOrderAndEnablesTheChosenTerminals()
        {
            Ui.Run(ui =>
            {
                System.Environment.SetEnvironmentVariable("MD_PORTS", "COM10 COM2 COM3");
                MainForm main = new MainForm();
                main.Show();
                Ui.Until(() => main.Visible, 5, "the main window");

                for (int i = 1; i <= 16; i++)
                    Assert.Equal(new[] { "COM2", "COM3", "COM10" }, Ui.Get<ComboBox>(main, "cbUart" + i).Items.Cast<string>());

                Ui.Get<NumericUpDown>(main, "udTerminalCount").Value = 3;
                for (int i = 1; i <= 16; i++)
                {
                    Assert.Equal(i <= 3, Ui.Get<GroupBox>(main, "gbTerminal" + i).Enabled);
                    Assert.Equal(i <= 3, Ui.Get<CheckBox>(main, "cbPort" + i).Checked);
                }
            });
        }
    }
}
