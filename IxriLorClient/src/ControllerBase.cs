/*
 * Wraps a title and body in an item XML element and sends its text through a submitter created
 * from the Submitter setting, along with the server and login settings.
 */
using System;
using System.Xml.Linq;
using IxriLor.Client.Common.Interfaces;

namespace IxriLor.Client
{
    /// <summary>Sends an item as XML through the submitter plug-in named in the settings.</summary>
    public abstract class ControllerBase : IDisposable
    {
        protected void Submit(string title, string body)
        {
            var item = new XElement("item", new XElement("title", title), new XElement("body", body));
            // Throws if the named type won't load.
            var submitter = (ContentSubmitterBase)Activator.CreateInstance(Type.GetType(Settings.Get("Submitter"), true));
            submitter.SubmitContent(Settings.Get("ServerUri"), Settings.Get("UserName"), Settings.Get("Password"), title, item.ToString());
        }

        public virtual void Dispose()
        {
        }
    }
}
