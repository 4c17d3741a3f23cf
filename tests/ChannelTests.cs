using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// The IPC channel between the POS and ViceDisplay, run through the POS host stand-in.
    /// </summary>
    public class ChannelTests
    {
        public ChannelTests()
        {
            TestFiles.Reset();
        }

        [Fact]
        public void StartReportsChannelAndTheFlagsFromXml()
        {
            using (PosHostProcess pos = new PosHostProcess("ZM9"))
            {
                Assert.Equal("channel=0 item_list=1 spec=1 vice_form=-1", pos.Line());
            }
            // The same start with show_item_list and use_spec written as 0 turns both flags to 0.
            TestFiles.WriteXml("show_item_list=0", "use_spec=0");
            using (PosHostProcess pos = new PosHostProcess("ZM9"))
            {
                Assert.Equal("channel=0 item_list=0 spec=0 vice_form=-1", pos.Line());
            }
        }

        [Fact]
        public void ExitCommandAndTheEndOfThePosEndViceDisplay()
        {
            using (PosHostProcess pos = new PosHostProcess("ZM9"))
            {
                pos.Line();
                pos.Send("control exit");
                Assert.True(pos.ViceEnds(10000));
            }
            using (PosHostProcess pos = new PosHostProcess("ZM9"))
            {
                pos.Line();
                // Closing the host's input ends its read loop and the host itself, and ViceDisplay
                // must then end on its own.
                pos.EndInput();
                Assert.True(pos.ViceEnds(10000));
            }
        }

        [Fact]
        public void ShowViceWithoutUseViceEndsViceDisplay()
        {
            TestFiles.WriteXml("double_module=0");
            using (PosHostProcess pos = new PosHostProcess("ESTORE10"))
            {
                pos.Line();
                pos.Send("control show_vice");
                Assert.True(pos.ViceEnds(10000));
            }
        }

        [Fact]
        public void MediaBeforeShowViceIsDroppedAndTheChannelAnswers()
        {
            using (PosHostProcess pos = new PosHostProcess("HBPOSEV9"))
            {
                pos.Line();
                // vice_form stays -1 until show_vice, which sets it to 0.
                Assert.Equal("channel=0 item_list=1 spec=1 vice_form=-1", pos.Send("media total=3\\115.50"));
                Assert.Equal("channel=0 item_list=1 spec=1 vice_form=0", pos.Send("control show_vice"));
                Assert.False(pos.ViceEnds(0));
            }
        }
    }
}
