using System;
using UnityEngine;
using UnityEngine.Timeline;

/// <summary>
/// Gerencia a animação de um carro e seu movimento entre dois pontos, incluindo a escala com animações suaves usando o sistema LeanTween.
/// </summary>
public class Careffect : MonoBehaviour {
    // Referência ao esqueleto do carro (para animações)
    [SerializeField] private Spine.Unity.SkeletonAnimation _Objskeleton;
    public float _scaleBegin = 50f;
    //Escala inicial do carro
    public float _scaleEnd = 30f;   // Escala final do carro

    [SerializeField] private RectTransform RtfCar;  // Transform do carro

    public Vector2 startPonit, //Posição inicial de onde o carro vai sair
        endPoint;   // Posição final de onde o carro vai parar 

    private int carNumber;

    void OnEnable() {
        //Inicializa o esqueleto do carro
        _Objskeleton.Initialize(true);

        // Configura escala inicial do carro
        RtfCar.localScale = Vector3.one * _scaleBegin;

        // Inicia a animação do carro indo de um ponto até outro
        MoveCar();
    }

    // Método para mover o carro até o ponto final
    void MoveCar() {
        // sorteando animação do carro 
        carNumber = UnityEngine.Random.Range(1, 4);

        // Range with ints excludes the upper bound, so this picks car-1 to car-3; the skeleton
        // needs all three animations.
        _Objskeleton.AnimationState.SetAnimation(0, $"car-{carNumber.ToString()}", true);

        // Move and scale share the 3-second duration, so the car finishes shrinking as it arrives.
        LeanTween.move(RtfCar, endPoint, 3).setEase(LeanTweenType.linear).setOnComplete(() => {
            if (ManageFood.Instance) {
                RtfCar.anchoredPosition = startPonit;
                RtfCar.localScale = Vector3.one * _scaleBegin;
                // Invoked by name, so renaming MoveCar stops the loop without an error.
                Invoke("MoveCar", 10);
            }
        });

        // Escala animada entre dois valores
        LeanTween.scale(RtfCar, Vector3.one * _scaleEnd, 3);
    }
}
