/*
 * Checks the window as it starts: title, logo image and how many items each combo box holds. It
 * also checks that the EN_LB and CN_LB links relabel controls and refill the combos both ways.
 */
using System.Windows.Forms;
using Xunit;

namespace E35.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsWindowWithFilledCombos()
        {
            using (Ui ui = new Ui())
            {
                Assert.Equal("E91-DTU Setting V1.0", ui.Form.Text);
                Assert.NotNull(ui.Get<PictureBox>("pictureBox1").Image);
                // The counts pin the length of each choice list, so an item added or dropped fails
                // here.
                Assert.Equal(8, ui.Get<ComboBox>("baud_cb").Items.Count);
                Assert.Equal(3, ui.Get<ComboBox>("parity_cb").Items.Count);
                ComboBox rate = ui.Get<ComboBox>("rate_cb");
                Assert.Equal(6, rate.Items.Count);
                Assert.Equal("2.4kbps", rate.Items[0]);
                Assert.Equal(4, ui.Get<ComboBox>("power_cb").Items.Count);
                Assert.Equal("接收方", ui.Get<ComboBox>("wor_cb").Items[0]);
            }
        }

        [Fact]
        public void LanguageLinks_RelabelWindowAndRefillCombos()
        {
            using (Ui ui = new Ui())
            {
                ui.ClickLink("EN_LB");
                Assert.Equal("Baud", ui.Text("baud_lb"));
                Assert.Equal("Open Uart", ui.Text("Uart_Bt"));
                Assert.Equal("Download", ui.Text("Ymodem_Down"));
                // Items is a non-generic collection, so it is cast to object and copied to an
                // array to compare the whole list at once.
                Assert.Equal(new object[] { "Receiver", "Sender" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(ui.Get<ComboBox>("wor_cb").Items)));
                Assert.Equal("Off", ui.Get<ComboBox>("lbt_cb").Items[0]);

                // Switching back checks that the combos are refilled with Chinese items, not left
                // in English.
                ui.ClickLink("CN_LB");
                Assert.Equal("波特率", ui.Text("baud_lb"));
                Assert.Equal("打开串口", ui.Text("Uart_Bt"));
                Assert.Equal("接收方", ui.Get<ComboBox>("wor_cb").Items[0]);
                Assert.Equal("关闭", ui.Get<ComboBox>("lbt_cb").Items[0]);
            }
        }
    }
}
