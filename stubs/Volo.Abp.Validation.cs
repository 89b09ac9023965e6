// Stand-in for the ABP package Volo.Abp.Validation (not served): the value type that marks a
// feature as an on/off switch.
namespace Volo.Abp.Validation.StringValues
{
    public class ToggleStringValueType
    {
    }
}
