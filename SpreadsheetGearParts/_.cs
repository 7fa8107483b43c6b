/*
 * Wraps one 奆 owner and forwards items to a 婵 target, fetched anew on each call through the
 * owner's 㧉().윚().ᶳ. Each method awaits the target, then awaits the target's handling of the item.
 * The two ㄈ overloads then also pass the item to 싃().샊, while the ㅭ overload stops after the
 * target. 샊() does nothing.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

#nullable disable
internal class 屮
{
  private 奆 owner;

  internal 屮(奆 owner) => this.owner = owner;

  [SpecialName]
  internal 朕 싃() => this.섯().㟐();

  [SpecialName]
  internal 様 쉞() => this.섯().㣿();

  [SpecialName]
  internal 歬 쇹() => this.솔().윚();

  [SpecialName]
  internal 氶 솔() => this.섯().㧉();

  [SpecialName]
  internal 奆 섯() => this.owner;

  internal void 샊()
  {
  }

  internal async Task 섯(쨯 context, ㄈ item)
  {
    婵 target = await 쪔.섯<婵>(context, this.GetTargetAsync(context));
    await 쪔.솔(context, target.섯(context, item));
    this.싃().샊(item);
  }

  internal async Task 샊(쨯 context, ㅭ item)
  {
    婵 target = await 쪔.섯<婵>(context, this.GetTargetAsync(context));
    await 쪔.솔(context, target.샊(context, item));
  }

  internal async Task 샊(쨯 context, ㄈ item)
  {
    婵 target = await 쪔.섯<婵>(context, this.GetTargetAsync(context));
    await 쪔.솔(context, target.샊(context, item));
    this.싃().샊(item);
  }

  private Task<婵> GetTargetAsync(쨯 context) => this.쇹().ᶳ(context);
}
