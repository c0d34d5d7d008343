using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor, so setting SetCrash applies the setup without
/// entering play mode.
/// </summary>
[ExecuteInEditMode]
public class setCrashBuild : MonoBehaviour {
    //Вставить материал разрушенного объекта
    public Material crashMaterialSet;

    //Вставить эффект при разрушении объекта
    public GameObject[] particlePrefabsSet;

    public bool SetCrash = false;

    /// <summary>
    /// SetCrash turns itself off, so the setup below runs once each time it is set.
    /// </summary>
    void Update() {
        if (SetCrash) {
            SetCrash = false;
            GameObject trigger;
            GameObject effectPoint;

            // Only direct children are processed; deeper descendants get no trigger.
            foreach (Transform child in transform) {
                //Поставить скрипт
                child.gameObject.AddComponent<CrashableMaterialReplace>();

                //создать триггер для чайлда
                trigger = new GameObject("trigger");
                effectPoint = new GameObject("effect_point");

                //Поставить компонент
                trigger.AddComponent<BoxCollider>();
                trigger.AddComponent<CrashTriggerCollision>();

                //Настроить триггер
                BoxCollider boxCollider = trigger.GetComponent<BoxCollider>();
                // Every child must have a MeshRenderer, otherwise the bounds read below throws.
                MeshRenderer childMesh = child.GetComponent<MeshRenderer>();
                // Renderer bounds are a world-space axis-aligned box, so a rotated or scaled child
                // gets a box that does not follow its local shape.
                boxCollider.size = childMesh.bounds.size;
                boxCollider.isTrigger = true;
                trigger.transform.parent = child;
                // Zero local position puts the box at the child's pivot, not at its bounds centre.
                trigger.transform.localPosition = Vector3.zero;

                //Создать эффект
                effectPoint.transform.parent = child;
                effectPoint.transform.localPosition = Vector3.zero;

                //Устанавливаем точку эффекта
                child.GetComponent<CrashableMaterialReplace>().effectPoint = effectPoint.transform;

                //Устанавливаем материал разрушенного объекта
                child.GetComponent<CrashableMaterialReplace>().crashMaterial = crashMaterialSet;

                //Устанавливаем эффект
                child.GetComponent<CrashableMaterialReplace>().particlePrefabs = particlePrefabsSet;

                //Заполняем комопненты для разрушения
                trigger.GetComponent<CrashTriggerCollision>().crashableObjects = new CrashableObjectBase[] {child.GetComponent<CrashableObjectBase>()};
            }
        }
    }
}
