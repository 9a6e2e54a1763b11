using System.Windows.Forms;

namespace KmgRecorder
{
    public static class ApiHelper
    {
        ////////////////////////////////////////////////////////////////////////////////////

        // True when a window of this application is the active one.
        public static bool ApplicationIsActivated()
        {
            return Form.ActiveForm != null;
        }
    }
}
