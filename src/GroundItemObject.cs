/*
 * A ground item scene object with no animation component. After base creation it loads ModelPath,
 * logs the table id when that path is empty, and names its render object after the item.
 */
using UnityEngine;

public class GroundItemObject : SceneObject
{
    public int ItemNum = 0;
    public int create_flag = 0;
    public string ModelPath = string.Empty;
    public Vector3 CreatePosition = Vector3.zero;
    public Vector3 RealPosition = Vector3.zero;

	public GroundItemObject()
		: base(null)
	{
		m_eClass = ELogicalClass.GroundItem;
	}

	public override void PostCreate()
	{
		base.PostCreate();

        this.LoadModel(ModelPath);
        if (string.IsNullOrEmpty(ModelPath))
        {
            LogSystem.Instance.LogError("Create item model path is empty.table id is:" + TableID);
        }
        RenderGameObject.transform.name = "Item " + Name;
	}
}
