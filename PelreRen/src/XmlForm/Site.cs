/*
 * Minimal ISite that links a component to its container under a name. GetService always returns
 * null and DesignMode always reports true, so sited components see design mode but get no
 * services. The name and the component can be replaced later through the setter or the internal
 * methods.
 */
namespace PelreRen.XmlForm {
    internal class Site : System.ComponentModel.ISite {
        private System.ComponentModel.IContainer container;
        private System.ComponentModel.IComponent component;
        private string name;

        internal Site (System.ComponentModel.IContainer container, System.ComponentModel.IComponent component, string name) {
            this.component = component;
            this.container = container;
            this.name = name;
        }

        public object GetService (System.Type service) {
            return null;
        }

        public System.ComponentModel.IComponent Component {
            get { return component; }
        }

        public System.ComponentModel.IContainer Container {
            get { return container; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public bool DesignMode {
            get { return true; }
        }

        /// <summary>
        /// Replaces only the component; the container and the name stay as they were.
        /// </summary>
        internal void SetComponent (System.ComponentModel.IComponent component) {
            this.component = component;
        }

        internal void SetName (string newName) {
            name = newName;
        }

    }
}
