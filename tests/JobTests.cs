using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void ModelSpinsAboutYWhileRotating()
    {
        Engine.NewScene();
        var model = new GameObject("model").AddComponent<RotateObject>();
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(50, model.transform.eulerAngles.y, 2);
        model.isRotating = false;
        Engine.Frame(1);
        Assert.Equal(50, model.transform.eulerAngles.y, 2);
    }
}
