/*
 * Looks for an optional plug-in assembly in the working directory and builds the hardware-layer
 * entry point and five view actions objects from it. When there is no plug-in, or it lacks a
 * matching subclass, the built-in base classes are used instead. LoadEntryPoint runs its search
 * once per loader, guarded by mInstance, and sets mCustomHalAssembly. Each lazy Create…Instance
 * method then scans that assembly for a subclass of its own action type. The most recently
 * constructed loader is kept in a static field for GetEntryPoint.
 */
using System;
using System.IO;
using System.Reflection;
using Pridevex.ZWave.ZWaveHAL.Actions;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.ZWaveHAL {
    public class CustomLoader {
        BaseEntryPointHAL mInstance;
        /// <summary>
        /// Null when no plug-in file was found; in that case every action uses its default class.
        /// </summary>
        Assembly mCustomHalAssembly = null;//Custom HAL

        NodesViewActions mNodesViewActions = null;
        ControllerViewActions mControllerViewActions = null;
        CommandClassViewActions mCommandClassViewActions = null;
        AssociationsViewActions mAssociationsViewActions = null;
        PollViewActions mPollViewActions = null;

        /// <summary>
        /// Every constructor sets this, so GetEntryPoint sees the newest loader.
        /// </summary>
        static CustomLoader mLastLoader;

        /// <summary>
        /// The entry point of the loader created last, or of a new one when none exists yet.
        /// </summary>
        public static BaseEntryPointHAL GetEntryPoint() {
            return (mLastLoader ?? new CustomLoader()).Instance;
        }

        /// <summary>
        /// Loads the entry point right away, so a plug-in problem such as two matching files
        /// surfaces here.
        /// </summary>
        public CustomLoader() {
            mLastLoader = this;
            LoadEntryPoint();
        }

        #region Actions
        /// <summary>
        /// Each action property builds its object on first read and returns that same object
        /// afterwards.
        /// </summary>
        public NodesViewActions NodesViewActions {
            get {
                CreateNodesViewActionsInstance();
                return mNodesViewActions;
            }
        }
        public ControllerViewActions ControllerViewActions {
            get {
                CreateControllerViewActionsInstance();
                return mControllerViewActions;
            }
        }
        public CommandClassViewActions CommandClassViewActions {
            get {
                CreateCommandClassViewActionsInstance();
                return mCommandClassViewActions;
            }
        }
        public AssociationsViewActions AssociationsViewActions {
            get {
                CreateAssociationsViewActionsInstance();
                return mAssociationsViewActions;
            }
        }
        public PollViewActions PollViewActions {
            get {
                CreatePollViewActionsInstance();
                return mPollViewActions;
            }
        }

        /// <summary>
        /// If several plug-in types derive from NodesViewActions, the last one returned by GetTypes
        /// wins, because the loop keeps overwriting. The chosen type needs a public constructor
        /// that takes one BaseEntryPointHAL, or Activator throws. IsSubclassOf excludes
        /// NodesViewActions itself, which is instead created directly as the default. The four
        /// methods below follow the same steps for their own types.
        /// </summary>
        private void CreateNodesViewActionsInstance() {
            if (mNodesViewActions == null) {
                LoadEntryPoint();
                if (mCustomHalAssembly != null) {
                    Type[] types = mCustomHalAssembly.GetTypes();
                    foreach (Type type in types) {
                        if (type.IsSubclassOf(typeof(NodesViewActions))) {
                            mNodesViewActions = (NodesViewActions)Activator.CreateInstance(
                                type,
                                new object[] { Instance });
                        }
                    }
                }

                if (mNodesViewActions == null) {
                    //Create default implementation
                    mNodesViewActions = new NodesViewActions(Instance);
                }
            }
        }

        private void CreateControllerViewActionsInstance() {
            if (mControllerViewActions == null) {
                LoadEntryPoint();
                if (mCustomHalAssembly != null) {
                    Type[] types = mCustomHalAssembly.GetTypes();
                    foreach (Type type in types) {
                        if (type.IsSubclassOf(typeof(ControllerViewActions))) {
                            mControllerViewActions = (ControllerViewActions)Activator.CreateInstance(
                                type,
                                new object[] { Instance });
                        }
                    }
                }

                if (mControllerViewActions == null) {
                    //Create default implementation
                    mControllerViewActions = new ControllerViewActions(Instance);
                }
            }
        }

        private void CreateCommandClassViewActionsInstance() {
            if (mCommandClassViewActions == null) {
                LoadEntryPoint();
                if (mCustomHalAssembly != null) {
                    Type[] types = mCustomHalAssembly.GetTypes();
                    foreach (Type type in types) {
                        if (type.IsSubclassOf(typeof(CommandClassViewActions))) {
                            mCommandClassViewActions = (CommandClassViewActions)Activator.CreateInstance(
                                type,
                                new object[] { Instance });
                        }
                    }
                }

                if (mCommandClassViewActions == null) {
                    //Create default implementation
                    mCommandClassViewActions = new CommandClassViewActions(Instance);
                }
            }
        }
        
        private void CreateAssociationsViewActionsInstance() {
            if (mAssociationsViewActions == null) {
                LoadEntryPoint();
                if (mCustomHalAssembly != null) {
                    Type[] types = mCustomHalAssembly.GetTypes();
                    foreach (Type type in types) {
                        if (type.IsSubclassOf(typeof(AssociationsViewActions))) {
                            mAssociationsViewActions = (AssociationsViewActions)Activator.CreateInstance(
                                type,
                                new object[] { Instance });
                        }
                    }
                }

                if (mAssociationsViewActions == null) {
                    //Create default implementation
                    mAssociationsViewActions = new AssociationsViewActions(Instance);
                }
            }
        }

        private void CreatePollViewActionsInstance() {
            if (mPollViewActions == null) {
                LoadEntryPoint();
                if (mCustomHalAssembly != null) {
                    Type[] types = mCustomHalAssembly.GetTypes();
                    foreach (Type type in types) {
                        if (type.IsSubclassOf(typeof(PollViewActions))) {
                            mPollViewActions = (PollViewActions)Activator.CreateInstance(
                                type,
                                new object[] { Instance });
                        }
                    }
                }

                if (mPollViewActions == null) {
                    //Create default implementation
                    mPollViewActions = new PollViewActions(Instance);
                }
            }
        }
        #endregion

        /// <summary>
        /// Each read makes sure the entry point exists, so this returns a created instance unless
        /// loading threw.
        /// </summary>
        public BaseEntryPointHAL Instance {
            get {
                LoadEntryPoint();
                return mInstance;
            }
        }

        /// <summary>
        /// Searches the process's current working directory, which may differ from the executable's
        /// folder, for a file whose name ends in CustomHAL.dll. No match means the base class is
        /// used; more than one match throws ApplicationException. The last BaseEntryPointHAL
        /// subclass found wins, and it needs a public parameterless constructor. Load or GetTypes
        /// failures propagate to the caller. Once mInstance is set, later calls do nothing.
        /// </summary>
        private void LoadEntryPoint() {
            if (mInstance == null) {
                string[] files = Directory.GetFiles(Environment.CurrentDirectory,
                    "*CustomHAL.dll");
                if (files != null
                    && files.Length > 0) {
                    if (files.Length > 1) {
                        throw new ApplicationException("too many Custom HAL found");
                    }
                    mCustomHalAssembly = Assembly.LoadFrom(files[0]);

                    if (mCustomHalAssembly != null) {
                        Type[] types = mCustomHalAssembly.GetTypes();
                        foreach (Type type in types) {
                            if (type.IsSubclassOf(typeof(BaseEntryPointHAL))) {
                                mInstance = (BaseEntryPointHAL)Activator.CreateInstance(type);
                            }
                        }
                    }
                }

                if (mInstance == null) {//Create base entry point HAL
                    mInstance = new BaseEntryPointHAL();
                }
            }
        }
    }
}
