/*
 * Central controller of the level editor. It routes input events to the active tool or the topmost
 * open view, keeps a stack of views and holds a bounded undo and redo list of editor actions.
 * Handlers are attached in OnEnable and detached in OnDisable. Start pushes the base view and
 * selects a camera tool. New actions arrive through EditorAction.ActionInitialized, which drops
 * any undone actions past the current index.
 */
using System;
using System.Collections.Generic;
using Main.CoreModule;
using Main.InputModule;
using Main.LevelEditor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.LevelEditor
{
	public partial class LevelEditor : MonoBehaviour
	{
		/// <summary>
		/// The last view pushed, or null when the stack is empty. After Start the base view sits at
		/// the bottom.
		/// </summary>
		public EditorView ActiveView
		{
			get
			{
				if (this.activeViewsStack.Count <= 0)
				{
					return null;
				}
				return this.activeViewsStack[this.activeViewsStack.Count - 1];
			}
		}

		/// <summary>
		/// The tool selected again is toggled; another tool takes over from the one before.
		/// </summary>
		public void SelectTool(Tool tool)
		{
			if (tool == this.activeTool)
			{
				tool.OnToolToggled();
			}
			else
			{
				this.activeTool?.OnToolDeselected();
				tool.OnToolSelected();
			}
			this.activeTool = tool;
			// Both events fire on every call, whether the tool was toggled or switched.
			LevelEditor.ToolSelected?.Invoke(this.activeTool);
			LevelEditor.ToolToggled?.Invoke(this.activeTool);
		}

		private void Awake()
		{
			LevelEditor.Instance = this;
		}

		private void Start()
		{
			// The base view stays at the bottom, because the view handlers never push or remove
			// it.
			this.activeViewsStack.Add(this.view);
			this.SelectTool(new CameraTool());
		}

		private void OnEnable()
		{
			EditorFileSystem.Init();
			EditorAction.ActionInitialized += this.OnActionInitialized;
			EditorView.ViewEnabled += this.OnViewEnabled;
			EditorView.ViewDisabled += this.OnViewDisabled;
			InputModule.InputProcessor.KeyPressed += this.OnKeyPressed;
			InputModule.InputProcessor.ContextualMenuInvoked += this.OnContextualMenuInvoked;
			InputModule.InputProcessor.Cancel += this.OnCancel;
			InputModule.InputProcessor.Delete += this.OnDelete;
			InputModule.InputProcessor.Undo += this.OnUndo;
			InputModule.InputProcessor.Redo += this.OnRedo;
			InputModule.InputProcessor.GridClick += this.OnGridClick;
			InputModule.InputProcessor.GridDragBegin += this.OnGridDragBegin;
			InputModule.InputProcessor.GridDrag += this.OnGridDrag;
			InputModule.InputProcessor.GridDragEnd += this.OnGridDragEnd;
			Utils.LoadResources();
		}

		private void OnDisable()
		{
			EditorAction.ActionInitialized -= this.OnActionInitialized;
			EditorView.ViewEnabled -= this.OnViewEnabled;
			EditorView.ViewDisabled -= this.OnViewDisabled;
			InputModule.InputProcessor.KeyPressed -= this.OnKeyPressed;
			InputModule.InputProcessor.ContextualMenuInvoked -= this.OnContextualMenuInvoked;
			InputModule.InputProcessor.Cancel -= this.OnCancel;
			InputModule.InputProcessor.Delete -= this.OnDelete;
			InputModule.InputProcessor.Undo -= this.OnUndo;
			InputModule.InputProcessor.Redo -= this.OnRedo;
			InputModule.InputProcessor.GridClick -= this.OnGridClick;
			InputModule.InputProcessor.GridDragBegin -= this.OnGridDragBegin;
			InputModule.InputProcessor.GridDrag -= this.OnGridDrag;
			InputModule.InputProcessor.GridDragEnd -= this.OnGridDragEnd;
		}

		/// <summary>
		/// Any view other than the base one goes on top, the base view is hidden while it is open,
		/// and listeners get the new top.
		/// </summary>
		private void OnViewEnabled(EditorView view)
		{
			if (view == this.view)
			{
				return;
			}
			this.activeViewsStack.Add(view);
			this.view.gameObject.SetActive(false);
			LevelEditor.ViewDisplayedUpdated?.Invoke(this.ActiveView);
		}

		/// <summary>
		/// The removed view need not be the top one. The base view comes back only once it is on
		/// top again, and then a new camera tool is selected.
		/// </summary>
		private void OnViewDisabled(EditorView view)
		{
			if (view == this.view)
			{
				return;
			}
			this.activeViewsStack.Remove(view);
			this.view.gameObject.SetActive(this.ActiveView == this.view);
			if (this.ActiveView == this.view)
			{
				this.SelectTool(new CameraTool());
			}
			LevelEditor.ViewDisplayedUpdated?.Invoke(this.ActiveView);
		}

		/// <summary>
		/// End also deletes through the active tool, and the key is still passed on to the top
		/// view.
		/// </summary>
		private void OnKeyPressed(KeyCode keyCode)
		{
			if (keyCode == KeyCode.End)
			{
				this.OnDelete();
			}
			this.ActiveView.OnKeyPressed(keyCode);
		}

		private void OnCancel()
		{
			this.ActiveView.OnCancel();
		}

		private void OnDelete()
		{
			this.activeTool.OnDelete();
		}

		private void OnContextualMenuInvoked(Vector2 inputPosition)
		{
			this.activeTool.OnContextualMenuInvoked(inputPosition);
		}

		private void OnGridClick(Vector2Int position)
		{
			Entity entityAtCell = EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, position);
			if (entityAtCell == null)
			{
				entityAtCell = EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Runway, position);
			}
			this.activeTool.OnGridClick(position);
		}

		private void OnGridDragBegin(Vector2Int position)
		{
			Entity entityAtCell = EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, position);
			if (entityAtCell == null)
			{
				entityAtCell = EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Runway, position);
			}
			this.activeTool.OnGridDragBegin(position);
		}

		private void OnGridDrag(Vector2Int from, Vector2Int to)
		{
			this.activeTool.OnGridDrag(from, to);
		}

		private void OnGridDragEnd(Vector2Int from, Vector2Int to)
		{
			this.activeTool.OnGridDragEnd(from, to);
		}

		/// <summary>
		/// Undo reverts the action at the index and moves the index back one, so repeated undos
		/// walk toward the start. At -1 it does nothing.
		/// </summary>
		private void OnUndo()
		{
			if (this.actionsQueueIndex < 0)
			{
				return;
			}
			EditorAction editorAction = this.actionsQueue[this.actionsQueueIndex];
			this.actionsQueueIndex--;
			editorAction.Undo();
			EditorAction.ActionPerformed?.Invoke(editorAction);
		}

		/// <summary>
		/// Redo reapplies the action just after the index, and does nothing when the index is
		/// already at the last entry.
		/// </summary>
		private void OnRedo()
		{
			if (this.actionsQueueIndex + 1 >= this.actionsQueue.Count)
			{
				return;
			}
			this.actionsQueueIndex++;
			EditorAction editorAction = this.actionsQueue[this.actionsQueueIndex];
			editorAction.Redo();
			EditorAction.ActionPerformed?.Invoke(editorAction);
		}

		/// <summary>
		/// A new action drops the undone tail, is appended, and the list keeps at most 100 entries
		/// by dropping the oldest. Five actions with two undone (index 2) lose entries 3 and 4, and
		/// the new action lands at 3. With 100 entries, the 101st pushes out the first and the
		/// index stays 99.
		/// </summary>
		private void OnActionInitialized(EditorAction action)
		{
			if (this.actionsQueueIndex + 1 < this.actionsQueue.Count)
			{
				this.actionsQueue.RemoveRange(this.actionsQueueIndex + 1, this.actionsQueue.Count - (this.actionsQueueIndex + 1));
			}
			this.actionsQueue.Add(action);
			if (this.actionsQueue.Count > 100)
			{
				this.actionsQueue.RemoveAt(0);
			}
			this.actionsQueueIndex = this.actionsQueue.Count - 1;
		}

		public static LevelEditor Instance;

		public static Action<EditorView> ViewDisplayedUpdated;

		public static Action<Tool> ToolSelected;

		public static Action<Tool> ToolToggled;

		private List<EditorView> activeViewsStack = new List<EditorView>();

		private Tool activeTool;

		/// <summary>
		/// -1 when no action is applied; otherwise the position of the last applied entry.
		/// </summary>
		private int actionsQueueIndex = -1;

		private List<EditorAction> actionsQueue = new List<EditorAction>();
	}
}
