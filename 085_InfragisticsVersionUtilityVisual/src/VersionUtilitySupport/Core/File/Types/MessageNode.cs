using System.Collections.Generic;

namespace Infragistics.VersionUtilitySupport.Core.File.Types
{
    /// <summary>
    /// One line of the analysis result, with the lines below it (a file, then its references).
    /// </summary>
    public class MessageNode
    {
        public MessageNode(string message)
        {
            this.Message = message;
            this.ChildrenMessages = new List<MessageNode>();
        }

        public string Message { get; set; }

        public List<MessageNode> ChildrenMessages { get; private set; }
    }
}
