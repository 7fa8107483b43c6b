/*
 * Abstract base bound to one 朕 owner. Its accessors fetch the command manager, 氶, 滹, 奆 and the
 * counts through 싃() on every call instead of caching them. An optional link to another 恠 is
 * stored with 샊(恠) and read with 쉞(). The location-based virtual members default to returning 쪔.샊,
 * true, the location itself, or the shared atb task, so subclasses override only what they need; 䧣
 * is the one abstract hook.
 */
using SpreadsheetGear.Commands;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

#nullable disable
internal abstract class 恠
{
  private 朕 owner;
  private 恠 linked;
  /// <summary>
  /// Shared by the 䩈 and 䪭 defaults and built once from a null 恠.
  /// </summary>
  protected static readonly Task<恠> atb = 쪔.샊<恠>((恠) null);

  internal 恠(朕 owner) => this.owner = owner;

  [SpecialName]
  internal CommandManager 얆() => this.섯().툦();

  [SpecialName]
  internal virtual bool 䤙() => false;

  [SpecialName]
  internal void 샊(㢇 value) => this.싃().膄(value);

  [SpecialName]
  internal int 씡() => 욵.쉞(this.쑗());

  [SpecialName]
  internal int 쒼() => 욵.쉞(this.쏲());

  [SpecialName]
  internal int 쑗() => this.싃().줓();

  [SpecialName]
  internal int 쏲() => this.싃().좮();

  [SpecialName]
  internal 䭷 쎍() => this.싃().졉();

  [SpecialName]
  internal virtual bool 䲦() => false;

  [SpecialName]
  internal bool 쌨() => this.싃().왐();

  [SpecialName]
  internal 朕 싃() => this.owner;

  [SpecialName]
  internal 恠 쉞() => this.linked;

  [SpecialName]
  internal void 샊(恠 value) => this.linked = value;

  [SpecialName]
  internal bool 쇹() => this.싃().얆();

  [SpecialName]
  internal 氶 솔() => this.싃().쑗();

  [SpecialName]
  internal 滹 섯() => this.싃().쏲();

  [SpecialName]
  internal 奆 샊() => this.싃().쎍();

  internal Task<ⲱ> 샊(쨯 context)
  {
    return 쪔.섯<ⲱ>(context, this.얆().GetActiveValidatorAsync(context));
  }

  internal Task<bool> 샊(쨯 context, Command command, bool flag)
  {
    return this.솔().샊(context, command, flag);
  }

  internal virtual 㢇 䥾(dl location) => 㢇.솔;

  internal virtual 㢇 伄(dl location, 䓂 kind)
  {
    // (uint)(kind - 2) <= 1 holds only for underlying values 2 or 3: 2 gives 0 and 3 gives 1,
    // while 1 wraps to 4294967295 and 4 gives 2. Those two kinds defer to 䥾, which returns 㢇.솔
    // unless overridden; all other kinds get 㢇.샊.
    return (uint) (kind - 2) <= 1U ? this.䥾(location) : 㢇.샊;
  }

  internal void 샊(췏 item) => this.솔().섯(item);

  internal void 샊(췏 item, 컾 value) => this.솔().샊(item, value);

  internal virtual Task 䭷(쨯 context, dl location) => 쪔.샊;

  internal abstract Task<bool> 䧣(쨯 context, dl location);

  internal virtual Task 䯜(쨯 context, dl location) => 쪔.샊;

  internal virtual Task<恠> 䩈(쨯 context, dl location) => 恠.atb;

  internal virtual Task 䴋(쨯 context, dl location, int count) => 쪔.샊;

  internal virtual Task 䵰(쨯 context, dl location) => 쪔.샊;

  internal virtual Task 佩(쨯 context, dl location) => 쪔.샊;

  internal virtual void 为(EventArgs args)
  {
  }

  internal virtual Task 亟(쨯 context, dl location) => 쪔.샊;

  internal virtual bool 䢴(dl location) => true;

  internal virtual bool __n81afde5ba8c5ca5cd0a1adf9(dl location) => true;

  internal virtual Task<恠> 䪭(쨯 context, dl location) => 恠.atb;

  internal virtual bool 䱁(dl location) => true;

  /// <summary>
  /// The default maps a location to itself; 情 overrides it.
  /// </summary>
  internal virtual dl 䡏(dl location) => location;

  internal virtual Task 䬒(쨯 context, bool flag) => 쪔.샊;

  internal 勶 샊(string text) => this.섯().샊(this.샊().㠵(), text);

  internal int 섯(int value) => this.솔().섯(value);

  internal int 샊(int value) => this.솔().샊(value);
}
