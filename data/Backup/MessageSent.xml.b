<?xml version="1.0" encoding="utf-8"?>
<MessageSent xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email">
<Subject xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></Subject>
<From xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></From>
<To xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></To>
<SentOn xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></SentOn>
<SentTime xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></SentTime>
<ReceivedTime xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></ReceivedTime>
<IsHtml xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email">false</IsHtml>
<Body xmlns="http://schemas.microsoft.com/windows/fab/2006/lmm/email"></Body>
<Body xmlns="http://schemas.microsoft.com/mapi/proptag/0x1000001F"></Body>
</MessageSent>
