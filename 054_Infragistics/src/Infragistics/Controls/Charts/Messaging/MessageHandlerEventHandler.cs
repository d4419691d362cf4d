/*
 * Declares another callback signature that takes one Message and returns nothing.
 */
namespace Infragistics.Controls.Charts.Messaging
{
    internal delegate void MessageHandlerEventHandler(Message m);
}
