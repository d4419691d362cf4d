/*
 * Lets installation tools register the query service: the RunInstaller attribute marks the class
 * for discovery. The constructor builds a process installer that runs the service under
 * LocalSystem and a service installer named like the service.
 */
using System.Configuration.Install;
using System.Runtime.Remoting;
using System.ServiceProcess;


namespace ZalvaRen.Cimera.Services {
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class QueryServerInstaller : System.Configuration.Install.Installer {

        [System.Runtime.CompilerServices.AccessedThroughPropertyAttribute("ServiceInstaller1")]
        private ServiceInstaller _ServiceInstaller1;

        [System.Runtime.CompilerServices.AccessedThroughPropertyAttribute("ServiceProcessInstaller1")]
        private ServiceProcessInstaller _ServiceProcessInstaller1;

        private System.ComponentModel.IContainer components;

        public QueryServerInstaller() {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The setter is marked Synchronized, so assignments lock on this installer instance.
        /// </summary>
        internal virtual ServiceProcessInstaller ServiceProcessInstaller1 {
            get {
                return this._ServiceProcessInstaller1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ServiceProcessInstaller1 = value;
            }
        }

        internal virtual ServiceInstaller ServiceInstaller1 {
            get {
                return this._ServiceInstaller1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ServiceInstaller1 = value;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.ServiceProcessInstaller1 = new ServiceProcessInstaller();
            this.ServiceInstaller1 = new ServiceInstaller();
            //ServiceProcessInstaller1
            this.ServiceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.ServiceProcessInstaller1.Password = null;
            this.ServiceProcessInstaller1.Username = null;
            //ServiceInstaller1
            this.ServiceInstaller1.ServiceName = "Cimera Query Server";
            //QueryServerInstaller
            this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.ServiceProcessInstaller1, this.ServiceInstaller1 });
        }
    }
}
