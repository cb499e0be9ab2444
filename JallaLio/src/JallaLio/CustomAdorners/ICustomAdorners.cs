/*
 * Declares a contract that reports which adorner categories an implementation covers.
 */
using JallaLio.Enums;

namespace JallaLio.CustomAdorners
{
    public interface ICustomAdorners
    {
        AdornerCategories Categories { get; }
    }
}
