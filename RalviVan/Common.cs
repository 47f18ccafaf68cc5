/*
 * Holds a shared buffer length of 64 bytes in a mutable static field.
 */
namespace RalviVan
{
    public class Common
    {
        public static int abyBufferLength = 64;
    }
}
