namespace Mitero.RevitXT.BELNETRO.Models
{
  // The order in which the family category update sorts the family parameters.
  public enum ParametersOrder
  {
    Ascending,
    Descending
  }
}
