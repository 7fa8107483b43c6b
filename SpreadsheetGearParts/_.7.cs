/*
 * Abstract boolean flag argument; the default 徖 handler in 峓 sets it to true.
 */
using System.Runtime.CompilerServices;

#nullable disable
internal abstract class 徖
{
  [SpecialName]
  internal abstract bool 샊();

  [SpecialName]
  internal abstract void 샊(bool value);
}
