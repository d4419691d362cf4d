/*
 * Hands an IGraphics to GraphicsProxy.CreateGraphics and returns the System.Drawing.Graphics it
 * produces.
 */
using Infragistics.Documents.Reports;
namespace Infragistics.Documents.Reports.Graphics {
using System.Security;
using System.Security.Permissions;

 class GraphicsProxyFactory {
        /// <summary>
        /// Lets security-transparent callers reach the security-critical code this method calls.
        /// </summary>
        [SecuritySafeCritical]
        public static System.Drawing.Graphics CreateGraphics(IGraphics graphics) {
            return GraphicsProxy.CreateGraphics(graphics);
        }
 }
}
