/*
 * Contract for items that add themselves to a DisplayList and return a ComponentDefinition.
 */
namespace BrabeVex.GraphicsSystem.SlimDX.Components
{
    internal interface IComponent
    {
        ComponentDefinition AddTo(DisplayList displayList);
    }
}
