/*
 * Thrown for scale text that can't be read; the parameterless form takes its message from the
 * localized resource string.
 */
using System;

namespace BrabeVex.Geometry
{
  public class InvalidScaleException : Exception
  {
    public InvalidScaleException()
      : base(WelrotixGeometryStrings.ScaleNotValid)
    { }
    public InvalidScaleException(string message)
      : base(message)
    { }
  }
}
