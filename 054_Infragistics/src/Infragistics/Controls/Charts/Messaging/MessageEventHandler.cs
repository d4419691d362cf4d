/*
 * Declares the callback signature that receives a single Message and returns nothing.
 */
namespace Infragistics.Controls.Charts.Messaging
{
    internal delegate void MessageEventHandler(Message message);
}
