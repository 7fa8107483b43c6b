/*
 * Abstract argument with a boolean flag, a dr value from 섯(), and an action 솔().
 */
using System.Runtime.CompilerServices;

#nullable disable
internal abstract class 幧
{
  [SpecialName]
  internal abstract bool 샊();

  [SpecialName]
  internal abstract void 샊(bool value);

  [SpecialName]
  internal abstract dr 섯();

  internal abstract void 솔();
}
