using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each job played as a player plays it: the example's scene, typed lines and the engine's frames. The
/// engine's scene is one for the process, so these tests stay in one class, which runs them in turn.
/// </summary>
public class JobTests
{
    readonly Scene m_scene = new Scene();

    [Fact]
    public void StickMovesCharacterRelativeToItsCameraAboveThreshold()
    {
        m_scene.Play("100 Horizontal1=0.2 Vertical1=-0.2");
        Assert.Equal(0, m_scene.Order.transform.position.magnitude, 3);

        m_scene.Play("50 Horizontal1=1");
        Vector3 moved = m_scene.Order.transform.position;
        Assert.True(moved.x > 1 && System.Math.Abs(moved.z) < 0.01f);
        Assert.InRange(m_scene.Order.transform.eulerAngles.y, 80, 100);

        // The chaos player's camera looks along +x: pushing the stick up goes along +x too.
        m_scene.ChaosCamera.transform.rotation = Quaternion.Euler(60, 90, 0);
        m_scene.Play("50 Vertical2=1");
        Vector3 chaos = m_scene.Chaos.transform.position;
        Assert.True(chaos.x > 1 && System.Math.Abs(chaos.z - 12) < 0.01f);
    }

    [Fact]
    public void CameraFollowsItsCharacterAtItsHeight()
    {
        m_scene.Play("50 Horizontal1=1 Vertical1=1");
        Vector3 character = m_scene.Order.transform.position;
        Vector3 camera = m_scene.OrderCamera.transform.position;
        Assert.Equal(new[] { character.x, 10, character.z }, new[] { camera.x, camera.y, camera.z });
        Assert.Equal(new Vector3(0, 10, 12).ToString(), m_scene.ChaosCamera.transform.position.ToString());
    }

    [Fact]
    public void LockedChildStaysUprightWhileItsCharacterTurns()
    {
        Transform label = m_scene.Order.GetComponentInChildren<LockRotation>().transform;
        m_scene.Play("30 Horizontal1=-1");
        Assert.InRange(m_scene.Order.transform.eulerAngles.y, 260, 280);
        Assert.Equal(1, label.forward.z, 3);
        Assert.Equal((m_scene.Order.transform.position + new Vector3(0, 2, 0)).ToString(), label.position.ToString());
    }

    [Fact]
    public void ArrowKeysMoveScoreAndMarkerUntilItsEnd()
    {
        m_scene.Play("5 RightArrow");
        Assert.Equal(11, m_scene.Manager.Score);
        Assert.Equal(10, m_scene.Marker.position.x, 3);

        for (int i = 0; i < 14; i++)
        {
            m_scene.Play("1 RightArrow");
        }
        Assert.Equal(25, m_scene.Manager.Score);
        Assert.Equal(100, m_scene.Marker.position.x, 3);

        m_scene.Play("1 LeftArrow");
        Assert.Equal(24, m_scene.Manager.Score);
        Assert.Equal(100, m_scene.Marker.position.x, 3);
    }

    [Fact]
    public void ChaosFlipsObjectThenOrderFlipsItBack()
    {
        Animator animator = m_scene.Vase.GetComponent<Animator>();
        m_scene.Play("1");
        Slider slider = m_scene.Vase.GetComponentInChildren<Slider>();
        // Its canvas is tilted 90 degrees to lie flat, its face up.
        Assert.Equal(-1, slider.transform.forward.y, 3);
        m_scene.Chaos.transform.position = m_scene.Vase.transform.position;
        m_scene.Play("25 A_Button2=1");
        Assert.InRange(slider.value, 0.45f, 0.55f);
        Assert.False(animator.GetBool("ToChaos"));

        m_scene.Play("40 A_Button2=1");
        Assert.True(animator.GetBool("ToChaos") && !animator.GetBool("ToOrder"));
        Assert.Equal(13, m_scene.Manager.Score);

        // The order side's turn, over toOrderTime: twice as long.
        m_scene.Order.transform.position = m_scene.Vase.transform.position;
        m_scene.Play("60 A_Button1=1");
        Assert.InRange(slider.value, 0.35f, 0.45f);
        Assert.False(animator.GetBool("ToOrder"));

        m_scene.Play("50 A_Button1=1");
        Assert.True(animator.GetBool("ToOrder") && !animator.GetBool("ToChaos"));
        Assert.Equal(10, m_scene.Manager.Score);
    }

    [Fact]
    public void ObjectStartingInChaosWaitsForOrderOverItsTime()
    {
        Animator animator = m_scene.Vase.GetComponent<Animator>();
        Scene.Set(m_scene.Vase, "isStartingChaos", true);
        m_scene.Play("1");
        Assert.Equal("Chaos", animator.state);

        m_scene.Chaos.transform.position = m_scene.Vase.transform.position;
        m_scene.Play("100 A_Button2=1");
        Assert.Equal(1, m_scene.Vase.GetComponentInChildren<Slider>().value);
        Assert.Equal(10, m_scene.Manager.Score);

        m_scene.Order.transform.position = m_scene.Vase.transform.position;
        m_scene.Play("70 A_Button1=1");
        Assert.False(animator.GetBool("ToOrder"));
        m_scene.Play("40 A_Button1=1");
        Assert.True(animator.GetBool("ToOrder") && !animator.GetBool("ToChaos"));
        Assert.Equal(7, m_scene.Manager.Score);
    }

    [Fact]
    public void PressOpensClosedDoorAfterItsCountdownThenNextPressClosesIt()
    {
        Animator animator = m_scene.Door.GetComponent<Animator>();
        m_scene.Play("1");
        m_scene.Order.transform.position = m_scene.Door.transform.position;
        m_scene.Play("1 A_Button1=1");
        m_scene.Play("40");
        Assert.False(animator.GetBool("ToChaos"));

        m_scene.Play("20");
        Assert.True(animator.GetBool("ToChaos") && !animator.GetBool("ToOrder"));
        Assert.Equal(13, m_scene.Manager.Score);

        m_scene.Play("1 A_Button1=1");
        m_scene.Play("110");
        Assert.True(animator.GetBool("ToOrder") && !animator.GetBool("ToChaos"));
        Assert.Equal(10, m_scene.Manager.Score);
    }

    [Fact]
    public void EachSidePicksUpItsOwnItemOnly()
    {
        m_scene.Play("1");
        m_scene.Chaos.transform.position = m_scene.OrderItem.transform.position;
        m_scene.Play("2");
        Assert.Null(m_scene.Chaos.MyObject);
        Assert.Null(m_scene.Order.MyObject);

        m_scene.Order.transform.position = m_scene.OrderItem.transform.position;
        m_scene.Chaos.transform.position = m_scene.ChaosItem.transform.position;
        m_scene.Play("2");
        Assert.Same(m_scene.OrderItem, m_scene.Order.MyObject);
        Assert.Same(m_scene.ChaosItem, m_scene.Chaos.MyObject);
        Assert.Same(m_scene.OrderItem.Image, m_scene.Slot1.texture);
        Assert.Same(m_scene.ChaosItem.Image, m_scene.Slot2.texture);
        Assert.False(m_scene.OrderItem.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void UsingHeldItemMovesScoreAndEmptiesHandsAndSlot()
    {
        m_scene.Play("1");
        m_scene.Order.transform.position = m_scene.OrderItem.transform.position;
        m_scene.Play("2");
        m_scene.Play("1 B_Button1=1");
        Assert.Equal(8, m_scene.Manager.Score);
        Assert.Null(m_scene.Order.MyObject);
        Assert.Equal("none", m_scene.Slot1.texture.name);
    }

    [Fact]
    public void DirtStaysUntilOrderCleansItWithItsBroomInUse()
    {
        m_scene.Play("1");
        m_scene.Chaos.transform.position = m_scene.ChaosItem.transform.position;
        m_scene.Play("2");
        m_scene.Play("1 B_Button2=1");
        m_scene.Play("200");
        Dirt dirt = Assert.Single(Object.FindObjectsOfType<Dirt>());
        Assert.Equal(12, m_scene.Manager.Score);

        m_scene.Order.transform.position = m_scene.OrderItem.transform.position;
        m_scene.Play("2");
        m_scene.Play("1 B_Button1=1");
        m_scene.Order.transform.position = dirt.transform.position;
        m_scene.Play("90");
        Assert.Single(Object.FindObjectsOfType<Dirt>());

        m_scene.Play("20");
        Assert.Empty(Object.FindObjectsOfType<Dirt>());
        Assert.Equal(8, m_scene.Manager.Score);
    }
}
