namespace IxriLor.Client.Common.Interfaces
{
    /// <summary>A plug-in that sends an item's content to a server.</summary>
    public abstract class ContentSubmitterBase
    {
        public abstract void SubmitContent(string serverUri, string userName, string password, string title, string content);
    }
}
