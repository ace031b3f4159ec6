<?xml version="1.0" encoding="utf-8"?>
<!-- Form preview, step 2: the XForms page of XSLT_XML2XFORMS -> plain HTML that a browser shows without
     an XForms processor. Parameters: mode, stylesheet (css url), commonscript and contextscript (urls
     relative to base), base (the resources folder url), and the texts of the paragraph selection:
     SelectedParagraphs, AvailableParagraphs, LeftRightArrowHelp, UpDownArrowHelp, PreviewButton,
     ClearSelection. common.js shows and hides groups (data-relevant) and moves paragraphs. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:h="http://www.w3.org/1999/xhtml" xmlns:xf="http://www.w3.org/2002/xforms"
    exclude-result-prefixes="h xf">
  <xsl:output method="html" encoding="utf-8" doctype-public="-//W3C//DTD HTML 4.01//EN"/>
  <xsl:param name="mode" select="'questions'"/>
  <xsl:param name="stylesheet"/>
  <xsl:param name="commonscript"/>
  <xsl:param name="contextscript"/>
  <xsl:param name="base"/>
  <xsl:param name="SelectedParagraphs"/>
  <xsl:param name="AvailableParagraphs"/>
  <xsl:param name="LeftRightArrowHelp"/>
  <xsl:param name="UpDownArrowHelp"/>
  <xsl:param name="PreviewButton"/>
  <xsl:param name="ClearSelection"/>
  <xsl:variable name="model" select="/h:html/h:head/xf:model"/>

  <xsl:template match="/h:html">
    <html>
      <head>
        <base href="{$base}"/>
        <title><xsl:value-of select="h:head/h:title"/></title>
        <link rel="stylesheet" type="text/css" href="{$stylesheet}"/>
        <script type="text/javascript" src="{$contextscript}"></script>
        <script type="text/javascript" src="{$commonscript}"></script>
      </head>
      <body class="{$mode}" onload="formInit()">
        <form name="form" onsubmit="return false;">
          <xsl:apply-templates select="h:body/node()"/>
        </form>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="h:*">
    <xsl:element name="{local-name()}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates/>
    </xsl:element>
  </xsl:template>

  <xsl:template match="xf:group">
    <fieldset class="group">
      <xsl:for-each select="$model/xf:bind[@nodeset = current()/@ref]/@relevant">
        <xsl:attribute name="data-relevant"><xsl:value-of select="."/></xsl:attribute>
      </xsl:for-each>
      <legend><xsl:apply-templates select="xf:label/node()"/></legend>
      <xsl:apply-templates select="*[not(self::xf:label)]"/>
    </fieldset>
  </xsl:template>

  <xsl:template match="xf:input | xf:textarea | xf:select | xf:select1">
    <xsl:variable name="bind" select="$model/xf:bind[@nodeset = current()/@ref]"/>
    <div id="{@ref}">
      <xsl:attribute name="class">question<xsl:if test="$bind/@required"> required</xsl:if></xsl:attribute>
      <label for="{@ref}-control"><xsl:apply-templates select="xf:label/node()"/></label>
      <xsl:apply-templates select="." mode="control">
        <xsl:with-param name="value" select="string($model/xf:instance/*/*[local-name() = current()/@ref])"/>
        <xsl:with-param name="bind" select="$bind"/>
      </xsl:apply-templates>
      <xsl:for-each select="xf:hint"><div class="hint"><xsl:value-of select="."/></div></xsl:for-each>
      <xsl:for-each select="xf:alert"><div class="alert"><xsl:value-of select="."/></div></xsl:for-each>
    </div>
  </xsl:template>

  <xsl:template match="xf:input" mode="control">
    <xsl:param name="value"/>
    <xsl:param name="bind"/>
    <input id="{@ref}-control" name="{@ref}">
      <xsl:choose>
        <xsl:when test="$bind/@type = 'xsd:boolean'">
          <xsl:attribute name="type">checkbox</xsl:attribute>
          <xsl:attribute name="value">true</xsl:attribute>
          <xsl:if test="$value = 'true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if>
        </xsl:when>
        <xsl:otherwise>
          <xsl:attribute name="type">text</xsl:attribute>
          <xsl:attribute name="class"><xsl:value-of select="substring-after($bind/@type, ':')"/></xsl:attribute>
          <xsl:attribute name="value"><xsl:value-of select="$value"/></xsl:attribute>
        </xsl:otherwise>
      </xsl:choose>
      <xsl:if test="$bind/@readonly"><xsl:attribute name="disabled">disabled</xsl:attribute></xsl:if>
    </input>
  </xsl:template>

  <xsl:template match="xf:textarea" mode="control">
    <xsl:param name="value"/>
    <textarea id="{@ref}-control" name="{@ref}" rows="4"><xsl:value-of select="$value"/></textarea>
  </xsl:template>

  <xsl:template match="xf:select1[@appearance = 'full'] | xf:select[@appearance = 'full']" mode="control">
    <xsl:param name="value"/>
    <xsl:variable name="type"><xsl:choose><xsl:when test="self::xf:select">checkbox</xsl:when><xsl:otherwise>radio</xsl:otherwise></xsl:choose></xsl:variable>
    <xsl:for-each select="xf:item">
      <label class="item">
        <input type="{$type}" name="{../@ref}" value="{xf:value}">
          <xsl:if test="contains(concat(' ', $value, ' '), concat(' ', xf:value, ' '))"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if>
        </input>
        <xsl:value-of select="xf:label"/>
      </label>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="xf:select1 | xf:select" mode="control">
    <xsl:param name="value"/>
    <select id="{@ref}-control" name="{@ref}">
      <xsl:if test="self::xf:select"><xsl:attribute name="multiple">multiple</xsl:attribute></xsl:if>
      <xsl:for-each select="xf:item">
        <option value="{xf:value}">
          <xsl:if test="contains(concat(' ', $value, ' '), concat(' ', xf:value, ' '))"><xsl:attribute name="selected">selected</xsl:attribute></xsl:if>
          <xsl:value-of select="xf:label"/>
        </option>
      </xsl:for-each>
    </select>
  </xsl:template>

  <!-- a view question: choose and order the view's paragraphs (text blocks) -->
  <xsl:template match="xf:select[@appearance = 'paragraphs']" mode="control">
    <table class="paragraphs">
      <tr><th><xsl:value-of select="$AvailableParagraphs"/></th><th><xsl:value-of select="$SelectedParagraphs"/></th></tr>
      <tr>
        <td>
          <select id="{@ref}-control" class="available" size="8" title="{$LeftRightArrowHelp}" onkeydown="paragraphKey(event, this)" ondblclick="moveParagraph(this)">
            <xsl:for-each select="xf:item"><option value="{xf:value}"><xsl:value-of select="xf:label"/></option></xsl:for-each>
          </select>
        </td>
        <td>
          <select name="{@ref}" class="selected" size="8" title="{$UpDownArrowHelp}" onkeydown="paragraphKey(event, this)" ondblclick="moveParagraph(this)"></select>
        </td>
      </tr>
      <tr>
        <td colspan="2">
          <input type="button" value="{$ClearSelection}" onclick="clearParagraphs(this)"/>
          <input type="button" value="{$PreviewButton}" onclick="previewParagraphs(this)"/>
          <div class="preview"></div>
        </td>
      </tr>
    </table>
  </xsl:template>
</xsl:stylesheet>
