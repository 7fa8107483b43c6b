/*
 * Abstract argument with a boolean fixed at construction in asy; the 弱 handler in 峓 checks 쇹()
 * against dr.섯 and sets 샊(true).
 */
using System.Runtime.CompilerServices;

#nullable disable
internal abstract class 弱
{
  internal readonly bool asy;

  internal 弱(bool value) => this.asy = value;

  [SpecialName]
  internal abstract 崸 샊();

  [SpecialName]
  internal abstract bool 섯();

  [SpecialName]
  internal abstract void 샊(bool value);

  [SpecialName]
  internal abstract bool 솔();

  [SpecialName]
  internal abstract dr 쇹();
}
