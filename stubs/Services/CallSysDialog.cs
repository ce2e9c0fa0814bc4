// Stand-in for the phone's system dialog, which is not rebuilt here: its construction is logged.
public class CallSysDialog
{
    public CallSysDialog()
    {
        System.Console.WriteLine("CallSysDialog: system dialog opened");
    }
}
