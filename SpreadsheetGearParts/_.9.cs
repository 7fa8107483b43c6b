/*
 * Adds an l source to 恠. 䡏 maps a location through source.샊, then through 쏲 on the 刬 from
 * source.씡(), and 䢴 asks that 刬's 쑗.
 */
using System.Runtime.CompilerServices;

#nullable disable
internal abstract class 情 : 恠
{
  private l source;

  internal 情(朕 owner, l source)
    : base(owner)
  {
    this.source = source;
  }

  [SpecialName]
  internal l 섯() => this.source;

  [SpecialName]
  internal 刬 샊() => this.섯().씡();

  internal override dl 䡏(dl location) => this.샊().쏲(this.섯().샊(location));

  internal override bool 䢴(dl location) => this.샊().쑗(location);

  internal 薉 샊(쨯 context) => this.섯().섯(context);
}
