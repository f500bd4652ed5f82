namespace Calretro.NetFramework {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    /// <devdoc>
    ///    <para>
    ///       Describes an event's name, attributes and type.
    ///    </para>
    /// </devdoc>
    [
    ComVisible(true),
    ]
    public abstract class EventDescriptor : MemberDescriptor {

        /// <devdoc>
        ///     The type of component this event is bound to.
        /// </devdoc>
        public abstract Type ComponentType {
            // Derived descriptors must supply this. This class keeps no state of its own beyond
            // what MemberDescriptor holds.
            get;
        }

        /// <devdoc>
        ///     The type of delegate that is used to fire the event
        /// </devdoc>
        public abstract Type EventType {
            // Each derived descriptor reports the delegate type. Nothing in this class checks
            // handlers passed to AddEventHandler or RemoveEventHandler against it.
            get;
        }

        /// <devdoc>
        ///     Indicates whether the event is multicast.
        /// </devdoc>
        public abstract bool IsMulticast {
            // The derived class decides this. This base class never reads it.
            get;
        }

        /// <devdoc>
        ///    <para>
        ///       Adds the event handler for an event on a particular component.
        ///    </para>
        /// </devdoc>
        public abstract void AddEventHandler(object component, Delegate value);

        /// <devdoc>
        ///    <para>
        ///       Removes the event handler for an event on a particular component.
        ///    </para>
        /// </devdoc>
        public abstract void RemoveEventHandler(object component, Delegate value);

        /// <devdoc>     
        /// <para>Initializes a new instance of the
        ///    <see cref='EventDescriptor'/> class.</para>
        /// </devdoc>
        protected EventDescriptor(MemberDescriptor descr) : base(descr) {
        }


        /// <devdoc>        
        /// <para> Initializes a new instance of the
        ///    <see cref='EventDescriptor'/> class.</para>
        /// </devdoc>
        protected EventDescriptor(MemberDescriptor descr, Attribute[] attrs) : base(descr, attrs) {
        }


        /// <devdoc>        
        ///     Constructs a new event descriptor.
        /// </devdoc>
        protected EventDescriptor(string name, Attribute[] attrs) : base(name, attrs) {
        }
    }
}
