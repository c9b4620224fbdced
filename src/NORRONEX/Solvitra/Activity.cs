/*
 * Keeps one on/off flag per entry and counts how many are on. GetActivity rebuilds the flags from
 * a DataXY: an entry whose x equals its y is off, and every other entry is on.
 */
using System.Collections.Generic;
using ParamSeeker;

namespace NORRONEX.Solvitra
{
    public class Activity
    {
        private List<bool> _activity = new List<bool>();

        public Activity()
        {
        }

        public List<bool> activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
            }
        }

        public int numberOfActive
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _activity.Count; i++)
                {
                    if (_activity[i] == true) count++;
                }
                return count;
            }
        }

        public int Count
        {
            get
            {
                return _activity.Count;
            }
        }

        public void GetActivity(DataXY limits)
        {
            // Clearing first makes the flag count equal limits.Count even when the method is
            // called again.
            _activity.Clear();
            for (int i = 0; i < limits.Count; i++)
            {
                _activity.Add(true);
                // For example, x = [0, 1] and y = [5, 1] give flags [true, false], so
                // numberOfActive is 1.
                if (limits.x[i] == limits.y[i])
                {
                    _activity[i] = false;
                }
            }
        }
    }
}
