// Stand-in for the ProgressBar UI pack's ProgressBar.Utils interfaces (the rest of that namespace is in src).
namespace ProgressBar.Utils
{
    public interface IIncrementable
    {
        void IncrementValue(float inc);
    }

    public interface IDecrementable
    {
        void DecrementValue(float dec);
    }
}
