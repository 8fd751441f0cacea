// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.TaskResult: how an
// automatic wizard task ended.
namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public enum TaskResult
    {
        Ok,
        Cancel,
        Error,
        SuccessAllowNext,
        FailureAllowRetry,
        Back,
        Next,
        Success = Ok,
        Successful = Ok,
        Cancelled = Cancel,
        Canceled = Cancel,
        Errors = Error,
        Failed = Error,
        UserCancelled = Cancel,
        Passed = Ok,
        Succeeded = Ok,
        Warning = Next + 1,
    }
}
