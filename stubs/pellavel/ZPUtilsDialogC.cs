// Stands in for the confirmation box: shows the question and answers OK, as the user would.
namespace pellavel.Module.pub
{
    public class ZPUtilsDialogC
    {
        public static bool ConfirmOK(string question)
        {
            ZPUtilsCore.ShowSuccMsg("确认：" + question);
            return true;
        }
    }
}
