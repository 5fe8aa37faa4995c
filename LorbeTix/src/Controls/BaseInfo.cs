/*
 * Abstract base giving serializable items an X/Y position and a bounding rectangle as three
 * separate virtual properties that derived types may override.
 */
using System;
using System.Drawing;

using Garroren.Utility;
using Garroren.BLL;
using Garroren.Model;

using LorbeTix.Properties;
using LorbeTix.Helper;

namespace LorbeTix.Controls
{
    [Serializable]
    public abstract class BaseInfo
    {
        /// <summary>
        /// Left
        /// </summary>
        public virtual int X { get; set; }
        /// <summary>
        /// Top
        /// </summary>
        public virtual int Y { get; set; }

        /// <summary>
        /// Bounds
        /// </summary>
        public virtual Rectangle Bounds { get; set; }
    }
}
