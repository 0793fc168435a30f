/*
 * A track turns a time into a value with Sample, and Update hands that value to the Target
 * callback. When no Target is set, Update does nothing and Sample is not called.
 */
using Uno;

namespace Uno.Animations
{
    public abstract class Track
    {
        public abstract object TargetDelegateObject { get; }

        public abstract void Update(double time);
    }

    public abstract class Track<T> : Track
    {
        Action<T> _target;

        public Action<T> Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// A read-only alias of Target.
        /// </summary>
        public Action<T> TargetDelegate
        {
            get { return _target; }
        }

        public override object TargetDelegateObject
        {
            get { return _target; }
        }

        public abstract T Sample(double time);

        public override void Update(double time)
        {
            if (_target != null)
                _target(Sample(time));
        }
    }
}
