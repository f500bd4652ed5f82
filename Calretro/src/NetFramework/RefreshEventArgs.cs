/*
 * Carries what a refresh event concerns: a changed component or a changed type.
 */
using System;
namespace Calretro.NetFramework
{
    public class RefreshEventArgs : EventArgs
    {
        private object componentChanged;
        private Type typeChanged;
        /// <summary>
        /// Each constructor sets only one of the two values, so the other property stays null.
        /// </summary>
        public RefreshEventArgs(object componentChanged)
        {
            this.componentChanged = componentChanged;
        }
        public RefreshEventArgs(Type typeChanged)
        {
            this.typeChanged = typeChanged;
        }
        public object ComponentChanged
        {
            get
            {
                return componentChanged;
            }
        }
        public Type TypeChanged
        {
            get
            {
                return typeChanged;
            }
        }
    }
}
