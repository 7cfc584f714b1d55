// Stand-in for the device's on-screen keyboard (Microsoft.WindowsCE.Forms.InputPanel). There is no
// such keyboard here, so Enabled is only kept.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
