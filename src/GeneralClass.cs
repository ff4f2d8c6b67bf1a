using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// 여러 스크립트에서 같이 쓰는 기능 모음: 파일 저장/불러오기, 데이터 복사, 버튼 이벤트 연결, 색 변환
/// </summary>
public static class GeneralClass
{
    // 버튼 이벤트에 넘겨줄 값과 그 타입
    public class param
    {
        public object value;
        public Type type;

        public param(object value, Type type)
        {
            this.value = value;
            this.type = type;
        }
    }

    // 기기의 저장 폴더 안의 파일 경로
    public static string AndroidPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    // 데이터를 파일로 저장, 성공하면 true
    public static bool Data_Save<T>(string fileName, T data)
    {
        try
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (FileStream stream = File.Create(AndroidPath(fileName)))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    // 파일에서 데이터를 불러옴, 파일이 없거나 읽을 수 없으면 null
    public static T Data_Load<T>(string fileName) where T : class
    {
        if (!File.Exists(AndroidPath(fileName)))
        {
            return null;
        }
        try
        {
            using (FileStream stream = File.OpenRead(AndroidPath(fileName)))
            {
                return new BinaryFormatter().Deserialize(stream) as T;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    // 원본과 연결되지 않은 새 복사본을 만들어 돌려줌
    public static T CopyData_Class<T>(T target, T source)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, source);
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }

    public static List<T> CopyList<T>(List<T> source)
    {
        return new List<T>(source);
    }

    // 버튼에 하나의 값을 넘겨주는 클릭 이벤트만 남겨둠
    public static void AddOnClickEvent(MonoBehaviour target, UIButton button, string methodName, object value, Type type)
    {
        AddParamsOnClickEvent(target, button, methodName, new param[] { new param(value, type) });
    }

    // 버튼에 여러 값을 넘겨주는 클릭 이벤트만 남겨둠
    public static void AddParamsOnClickEvent(MonoBehaviour target, UIButton button, string methodName, param[] values)
    {
        EventDelegate del = new EventDelegate(target, methodName);
        for (int i = 0; i < values.Length; i++)
        {
            del.parameters[i].value = values[i].value;
            del.parameters[i].expectedType = values[i].type;
        }
        button.onClick.Clear();
        EventDelegate.Add(button.onClick, del);
    }

    // "RRGGBBAA" 형태의 16진수 문자열을 색으로 바꿈
    public static Color HexToColor(string hex)
    {
        return new Color(Convert.ToInt32(hex.Substring(0, 2), 16) / 255f, Convert.ToInt32(hex.Substring(2, 2), 16) / 255f,
            Convert.ToInt32(hex.Substring(4, 2), 16) / 255f, Convert.ToInt32(hex.Substring(6, 2), 16) / 255f);
    }
}
