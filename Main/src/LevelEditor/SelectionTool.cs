/*
 * Editor tool that only gives itself the name Selection; all other behaviour comes from Tool.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Main.LevelEditor;

public class SelectionTool : Tool
{
	public override string Name => "Selection";
}
