/*
 * Runs a three-step handler sequence over a 柟 target, sharing a state value and two latched flags.
 * The 幧 handler calls the 쒼 hook and sets state 忻.섯. The 廌 handler sets 忻.솔 and sends per-event
 * values to the target. The 弱 handler runs an item from the 쌨() list only while state is 忻.솔, and
 * otherwise resets both flags and sets 忻.샊. Each step exits early unless its argument reports dr.섯
 * and 읿() holds.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

#nullable disable
internal abstract class 峓
{
  internal readonly 奆 asq;
  private bool horizontalSet;
  private bool verticalSet;
  private 忻 state;
  private 嶝 mode;

  internal 峓(奆 owner)
  {
    this.asq = owner;
    // Picks the 嶝 overload, so this sets the mode field, not a flag or the state.
    this.샊((嶝) 111);
  }

  [SpecialName]
  internal bool 쑗() => this.horizontalSet;

  [SpecialName]
  internal void 섯(bool value) => this.horizontalSet = value;

  [SpecialName]
  internal bool 쏲() => this.verticalSet;

  [SpecialName]
  internal void 샊(bool value) => this.verticalSet = value;

  [SpecialName]
  internal 柟 쎍() => this.쌨().컾();

  [SpecialName]
  internal 潞 쌨() => (object) this.쉞().윚() as 潞;

  [SpecialName]
  internal 歬 싃() => this.쉞().윚();

  [SpecialName]
  internal 氶 쉞() => this.asq.㧉();

  [SpecialName]
  internal 滹 쇹() => this.asq.㯂();

  [SpecialName]
  internal 忻 솔() => this.state;

  [SpecialName]
  internal void 샊(忻 value)
  {
    // Assigning the current state again returns here, so 퐟 fires once per actual change.
    if (this.state == value)
      return;
    this.state = value;
    this.asq.퐟(this.state);
  }

  [SpecialName]
  internal 嶝 섯() => this.mode;

  [SpecialName]
  internal void 샊(嶝 value) => this.mode = value;

  internal async Task 샊(쨯 context, object sender, 幧 args)
  {
    if (args.섯() != dr.섯 || !this.Controller().읿())
      return;
    this.쒼();
    this.샊(忻.섯);
    args.샊(true);
    await 쪔.솔(context, ((쯖) this.asq).핎(context));
  }

  internal async Task 샊(쨯 context, object sender, 廌 args)
  {
    if (args.쉞() != dr.섯 || !this.Controller().읿())
      return;
    this.샊(忻.솔);
    崸 info = args.섯();
    await 쪔.솔(context, ((쯖) this.asq).핎(context));
    柟 target = this.쎍();
    float valueX = target.핎() ? info.쇹.솔() : 0.0f;
    float valueY = target.퓩() ? info.쇹.섯() : 0.0f;
    float valueZ = info.솔;
    bool changed = false;
    // Each flag latches: once true it is skipped until the 弱 reset. E.g. X=5, Y=0 sets the first
    // flag (changed true); a later X=0, Y=3 sets only the second (changed true); after that,
    // changed stays false.
    if (!this.쑗())
    {
      this.섯(valueX != 0.0f);
      changed |= this.쑗();
    }
    if (!this.쏲())
    {
      this.샊(valueY != 0.0f);
      changed |= this.쏲();
    }
    if (await target.샊(context, (double) valueX, (double) valueY, (double) valueZ, this) && args.쇹())
      args.싃();
    this.asq.홽(changed);
    args.샊(true);
  }

  internal async Task 샊(쨯 context, object sender, 弱 args)
  {
    if (args.쇹() != dr.섯 || !this.Controller().읿())
      return;
    bool unhandled = true;
    if (this.솔() == 忻.솔)
    {
      await 쪔.솔(context, ((쯖) this.asq).핎(context));
      bool strict = true;
      // The first pass needs both 쇹() and 솔() true, the second only one; the first match runs and
      // ends both. With A (쇹 only) and B (both), B wins; with A alone, A wins on pass two.
      while (true)
      {
        for (int index = 0; index < ((縊.UIList<柟>) this.쌨().찻()).Count; ++index)
        {
          柟 item = ((縊.UIList<柟>) this.쌨().찻())[index];
          bool bEnabled = item.쇹();
          bool bVisible = item.솔();
          if (strict ? bEnabled & bVisible : bEnabled | bVisible)
          {
            await 쪔.솔(context, item.샊(context, this));
            unhandled = false;
            break;
          }
        }
        if (unhandled && strict)
        {
          strict = false;
          continue;
        }
        break;
      }
      args.샊(true);
    }
    if (unhandled)
    {
      this.쒼();
      this.쎍().섯();
      this.샊(false);
      this.섯(false);
      this.샊(忻.샊);
    }
    else
      this.샊(sender, args);
  }

  [SpecialName]
  private 朕 Controller() => this.asq.㟐();

  [SpecialName]
  internal virtual bool 씡()
  {
    忻 current = this.솔();
    // True only for underlying values 1 or 2; 0 wraps to a huge unsigned value.
    return (uint) (current - 1) <= 1U;
  }

  internal abstract Task 샊(쨯 context, 柟 item);

  protected abstract void 샊(object sender, 弱 args);

  internal virtual Task 샊(쨯 context, object sender, 徖 args)
  {
    args.샊(true);
    return 쪔.샊;
  }

  protected abstract void 쒼();
}
