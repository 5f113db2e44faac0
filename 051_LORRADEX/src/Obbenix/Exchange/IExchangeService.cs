/*
 * Repeats IAlibabaProxy's members and adds ObjectName, which reports an object's name through the
 * same AlibabaResult<object> wrapper.
 */
using static LORRADEX.BaseClassDtos;
using System.Text.Json;
using LORRADEX;


namespace Obbenix.Exchange;

public interface IExchangeService
{
    string Init();
    void Done();
    AlibabaResult<object> CreateMandant();
    AlibabaResult<object> ObjectName(IAlibabaObject obj);
    AlibabaResult<object> GetProperty(IAlibabaObject obj, string property);
    AlibabaResult<object> SetProperty(IAlibabaObject obj, string property, object value);
    AlibabaResult<object> InvokeMethod(IAlibabaObject obj, string method, object[] args);
}
