/*
 * Adds nothing to W3DFileWriter, so it writes exactly the base layout.
 */
namespace BrabeVex.GraphicsSystem.IO
{
    public class WptFileWriter : W3DFileWriter
    {
    }
}
