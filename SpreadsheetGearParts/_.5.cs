/*
 * Abstract argument for the 廌 handler in 峓, which checks 쉞(), reads 섯(), and calls 싃() when 쇹()
 * holds.
 */
using System.Runtime.CompilerServices;

#nullable disable
internal abstract class 廌
{
  [SpecialName]
  internal abstract 崸 샊();

  [SpecialName]
  internal abstract 崸 섯();

  [SpecialName]
  internal abstract bool 솔();

  [SpecialName]
  internal abstract void 샊(bool value);

  [SpecialName]
  internal abstract bool 쇹();

  [SpecialName]
  internal abstract dr 쉞();

  internal abstract void 싃();
}
