/*
 * Wraps a JSON reply whose payload sits under a top-level data member.
 */
namespace AutoUpdate
{
    public class BaseJson<T>
    {
        public T data { get; set; }
    }
}
