/*
 * An empty model class that holds no state and has only a parameterless constructor.
 */
namespace Mitero.RevitXT.BELNETRO.Business
{
    public class FamilyParameterModel
    {
        public FamilyParameterModel()
        {
            
        }
    }
}
