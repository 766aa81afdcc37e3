using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Provides information on an available test
    /// </summary>
    [Serializable]
    public struct TestInfo
    {
        /// <summary>
        /// Constructs TestInfo for a given id, name, and description
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        [Browsable(false)]
        public TestInfo(int id, string name, string description)
        {
            mID = id;
            mDescription = description;
            mName = name;

            if (!string.IsNullOrEmpty(mDescription))
            {
                mDescription = mDescription.Replace('\n', ' ');
            }
        }

        /// <summary>
        /// Provides test description
        /// </summary>
        public string Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Provides Test Id
        /// </summary>
        public int ID
        {
            get { return mID; }
        }

        /// <summary>
        /// Provides Test name
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        private readonly int mID;
        private readonly string mDescription;
        private readonly string mName;
    }
}
