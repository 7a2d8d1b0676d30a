/*
 * Callback signature for TransEventArgs messages raised through EventTrans events.
 */
namespace CLTS
{
    public delegate void TransEventHandler(TransEventArgs args);
}
