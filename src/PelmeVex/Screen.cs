using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PelmeVex
{
    /// <summary>
    /// Base of every screen: owns the entities it updates and draws. Entities added or removed
    /// while the list is being updated or iterated take effect after that pass.
    /// </summary>
    public class Screen : Core
    {
        #region Fields
        protected List<Entity> entities = new List<Entity>();

        private List<Entity> addEntities = new List<Entity>();
        private List<Entity> removeEntities = new List<Entity>();

        private ScreenState screenState = ScreenState.Active;
        private bool isPopup = false;
        private bool isExiting = false;
        private ScreenManager screenManager;
        #endregion

        #region Accessor methods
        public ScreenState ScreenState
        {
            get { return screenState; }
        }

        public bool IsPopup
        {
            get { return isPopup; }
        }

        public bool IsExiting
        {
            get { return isExiting; }
            set { isExiting = value; }
        }

        public ScreenManager ScreenManager
        {
            get { return screenManager; }
            set { screenManager = value; }
        }
        #endregion

        #region Methods
        public virtual void Init()
        {
        }

        public virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        /// <summary>
        /// Called by the ScreenManager; a screen that is not covered runs its own Update.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!coveredByOtherScreen)
            {
                Update();
            }
        }

        /// <summary>
        /// Ticks the screen's alarms, then updates each active entity in the order they were added.
        /// </summary>
        public override void Update()
        {
            ApplyChanges();
            base.Update();

            foreach (Entity entity in entities)
            {
                if (entity.Active)
                {
                    entity.Update();
                }
            }

            ApplyChanges();
        }

        /// <summary>
        /// Renders each visible entity in the order they were added.
        /// </summary>
        public virtual void Draw(GameTime gameTime)
        {
            foreach (Entity entity in entities)
            {
                if (entity.Visible)
                {
                    entity.Render();
                }
            }
        }

        public void ExitScreen()
        {
            isExiting = true;
            screenManager.RemoveScreen(this);
        }

        public void AddEntity(Entity entity)
        {
            addEntities.Add(entity);
        }

        public void RemoveEntity(Entity entity)
        {
            removeEntities.Add(entity);
        }

        public List<Entity> Entities()
        {
            return entities;
        }

        private void ApplyChanges()
        {
            if (addEntities.Count != 0)
            {
                entities.AddRange(addEntities);
                addEntities.Clear();
            }

            if (removeEntities.Count != 0)
            {
                foreach (Entity entity in removeEntities)
                {
                    entities.Remove(entity);
                }
                removeEntities.Clear();
            }
        }
        #endregion
    }
}
