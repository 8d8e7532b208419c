/*
 * Static slot holding the IRDocument that IRPlugin's constructor stores.
 */
namespace LanriNia.Communicator.IRPlugin
{
    public static class IRDocumentHolder
    {
        public static IRDocument Document;
    }
}
